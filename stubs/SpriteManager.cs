// Stands in for the third-party SpriteManager script and its Sprite class (sprite sheet bookkeeping),
// written from their callers in src/ (Enemy, UIGoodies). Nothing is drawn: the manager keeps the sprites
// it hands out, each with its client, size, UV origin and UV size, and drops the ones removed.
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	public List<Sprite> sprites = new List<Sprite>();

	public Sprite AddSprite(GameObject client, float width, float height, Vector2 lowerLeftUV, Vector2 UVDimensions, bool billboarded)
	{
		Sprite sprite = new Sprite(client, width, height, lowerLeftUV, UVDimensions);
		sprites.Add(sprite);
		return sprite;
	}

	public void RemoveSprite(Sprite sprite)
	{
		sprites.Remove(sprite);
	}
}

public class Sprite
{
	public GameObject client;
	public float width;
	public float height;
	public Vector2 uvDimensions;

	Vector2 uvOrigin;

	public Sprite(GameObject client, float width, float height, Vector2 lowerLeftUV, Vector2 uvDimensions)
	{
		this.client = client;
		this.width = width;
		this.height = height;
		this.uvOrigin = lowerLeftUV;
		this.uvDimensions = uvDimensions;
	}

	// The sprite's UV origin: where its frame starts on the sheet.
	public Vector2 lowerLeftUV {
		get { return uvOrigin; }
		set { uvOrigin = value; }
	}
}
