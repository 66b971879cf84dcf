/*
 * Holds sprite add and remove requests: each SPAction pairs an action type with a resource and an
 * SPSpriteInfo, which gets a name and a pixel size from whichever of its source or target sprite
 * is set, and sorts by name.
 */
using UnityEngine;
using System;

namespace SimpleSpritePacker
{
    [Serializable]
	public class SPAction
	{
		public ActionType 	actionType;
		public UnityEngine.Object 	resource;
		public SPSpriteInfo spriteInfo;

		public enum ActionType { Sprite_Add, Sprite_Remove }
	}

    [Serializable]
	public class SPSpriteInfo : IComparable<SPSpriteInfo>
	{
		public UnityEngine.Object 	source;
		public Sprite 				targetSprite;

		/// <summary>
		/// The target sprite's name wins over the source's; with neither set the name is empty, so
		/// such entries sort before all named ones.
		/// </summary>
		public string 	name 					{ get { if(targetSprite != null) return targetSprite.name; else if(source != null) return source.name; else return string.Empty; } }
		/// <summary>
		/// A set source decides the result even when it is neither a Texture2D nor a Sprite, and
		/// the result is then zero rather than the target's size.
		/// </summary>
		public Vector2 	sizeForComparison
		{
			get
			{
				if (source != null){
					if(source is Texture2D)
						return new Vector2((source as Texture2D).width, (source as Texture2D).height);
					else if(source is Sprite)
					{
						var sourceRect = (source as Sprite).rect;
						return sourceRect.size;						
					}
				}
				else if(targetSprite != null)
				{
					Rect rect = targetSprite.rect;
					return rect.size;
				}
				
				return Vector2.zero;
			}
		}

		/// <summary>
		/// Uses the culture-sensitive string comparison, and other must be non-null.
		/// </summary>
		public int CompareTo(SPSpriteInfo other)
		{
			return name.CompareTo(other.name);
		}
	}
}
