/// <summary>
/// Keeps the player's choices across scene loads: the car (carsno) and the control layout
/// (setingchose). The one instance is made once, when the game first uses it.
/// </summary>
public class GameManager
{
	public static GameManager instance = new GameManager ();
	public int carsno;
	public int setingchose;
}
