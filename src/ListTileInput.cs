/// <summary>
/// A board cell of the chosen word.
/// </summary>
public class ListTileInput
{
	public int posX;
	public int posY;

	public ListTileInput(int x, int y)
	{
		posX = x;
		posY = y;
	}
}
