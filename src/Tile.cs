/*
 * A serializable pair of integer grid coordinates, X and Y, with plain get and set.
 */
using UnityEngine;


[System.Serializable]
public class Tile
{
	int _x;
	int _y;

	public Tile(int x, int y)
	{
		this.X = x;
		this.Y = y;
	}

	public int X
	{
		get
		{
			return _x;
		}
		set
		{
			_x = value;
		}
	}

	public int Y
	{
		get
		{
			return _y;
		}
		set
		{
			_y = value;
		}
	}
}
