// Small working replacement of the outside script SpriteManager (HUD sprite batcher): keeps each sprite's size, offset, colour and UVs; draws nothing
using System.Collections.Generic;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	// Sprite offsets stay in screen pixels, measured from the screen's centre.
	public const float PXRATIO = 1f;
	public float guiTOP => Screen.height / 2f;
	public float guiRIGHT => Screen.width / 2f;

	public Material material;
	public bool meshRenderState = true;
	public List<Sprite> sprites = new List<Sprite>();

	public Sprite AddSprite(GameObject client, float width, float height, int leftPixelX, int bottomPixelY, int pixelWidth, int pixelHeight, bool billboarded)
	{
		Sprite s = new Sprite { client = client, billboarded = billboarded };
		s.SetSizeXY(width, height);
		s.RePositionUVs(PixelCoordToUVCoord(leftPixelX, bottomPixelY), PixelSpaceToUVSpace(pixelWidth, pixelHeight));
		sprites.Add(s);
		return s;
	}

	// Texture size, or 1x1 when there is no material or texture.
	Vector2 TextureSize()
	{
		Texture t = material != null ? material.mainTexture : null;
		return t != null ? new Vector2(t.width, t.height) : new Vector2(1f, 1f);
	}

	// Pixel (x, y) counted from the texture's top-left, to UV counted from its bottom-left.
	public Vector2 PixelCoordToUVCoord(int x, int y)
	{
		Vector2 size = TextureSize();
		return new Vector2(x / size.x, 1f - y / size.y);
	}

	public Vector2 PixelSpaceToUVSpace(int x, int y)
	{
		Vector2 size = TextureSize();
		return new Vector2(x / size.x, y / size.y);
	}

	public void UpdateUV(Sprite sprite) { }

	public void Kill() { sprites.Clear(); }

	public void setMaterial(Material m) { material = m; }

	public void setMeshRenderState(bool state) { meshRenderState = state; }
}

public class Sprite
{
	public GameObject client;
	public bool billboarded;
	public Vector3 offset;
	public float width, height;
	public Color color = Color.white;
	public Vector2 lowerLeftUV, uvDimensions;

	public void SetSizeXY(float width, float height) { this.width = width; this.height = height; }
	public void SetColor(Color c) { color = c; }
	public void RePositionUVs(Vector2 lowerLeftUV, Vector2 uvDimensions) { this.lowerLeftUV = lowerLeftUV; this.uvDimensions = uvDimensions; }
}
