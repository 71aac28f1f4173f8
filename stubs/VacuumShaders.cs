// Stand-in for the terrain-to-mesh package: gamecntroler names its namespace and uses none of it.
namespace VacuumShaders.TerrainToMesh { }
