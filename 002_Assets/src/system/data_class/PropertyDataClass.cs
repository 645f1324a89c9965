/*
 * Holds plain data types for placing objects in a scene. Each nested struct is a value type with a
 * constructor that copies its arguments into same-named fields, with no checks. GimmickPosition
 * gathers arrays of the other position structs into one value, each with its own count. The
 * enclosing MonoBehaviour has no behaviour of its own.
 */
using UnityEngine;

public class PropertyDataClass : MonoBehaviour
{
	public PropertyDataClass ()
	{
	}

	public struct ItemBoxPosition
	{
		public float x;
		public float y;
		public float z;

		public ItemBoxPosition(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct SymbolPosition
	{
		public float x;
		public float y;
		public float z;

		public SymbolPosition(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// WallPosition, HoopPosition and MinePosition share the same eight-float layout: a point x, y,
	/// z, a pair dx, dz with no y part, and a triple nx, ny, nz.
	/// </summary>
	public struct WallPosition
	{
		public float x;
		public float y;
		public float z;
		public float dx;
		public float dz;
		public float nx;
		public float ny;
		public float nz;

		public WallPosition(float x, float y, float z, float dx, float dz, float nx, float ny, float nz)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.dx = dx;
			this.dz = dz;
			this.nx = nx;
			this.ny = ny;
			this.nz = nz;
		}
	}

	public struct HoopPosition
	{
		public float x;
		public float y;
		public float z;
		public float dx;
		public float dz;
		public float nx;
		public float ny;
		public float nz;

		public HoopPosition(float x, float y, float z, float dx, float dz, float nx, float ny, float nz)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.dx = dx;
			this.dz = dz;
			this.nx = nx;
			this.ny = ny;
			this.nz = nz;
		}
	}

	public struct MinePosition
	{
		public float x;
		public float y;
		public float z;
		public float dx;
		public float dz;
		public float nx;
		public float ny;
		public float nz;

		public MinePosition(float x, float y, float z, float dx, float dz, float nx, float ny, float nz)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.dx = dx;
			this.dz = dz;
			this.nx = nx;
			this.ny = ny;
			this.nz = nz;
		}
	}

	/// <summary>
	/// Each array travels with a separate count. The constructor stores both as given, so a count
	/// may differ from its array's Length, and a null array may come with any count.
	/// </summary>
	public struct GimmickPosition
	{
		public ItemBoxPosition[] item_box_pos;
		public int item_box_num;

		public MinePosition[] mine_pos;
		public int mine_num;

		public WallPosition[] wall_pos;
		public int wall_num;

		public HoopPosition[] hoop_pos;
		public int hoop_num;

		/// <summary>
		/// This second hoop group reuses HoopPosition, so both hoop groups have the same layout.
		/// </summary>
		public HoopPosition[] hoop2_pos;
		public int hoop2_num;

		public SymbolPosition[] symbol_pos;
		public int symbol_num;

		public GimmickPosition(ItemBoxPosition[] item_box_pos, int item_box_num,
										MinePosition[] mine_pos, int mine_num,
										WallPosition[] wall_pos, int wall_num,
										HoopPosition[] hoop_pos, int hoop_num,
										HoopPosition[] hoop2_pos, int hoop2_num,
										SymbolPosition[] symbol_pos, int symbol_num)
		{
			// Arrays are reference types, so copies of a GimmickPosition share these same arrays.
			// A change to an element through one copy shows in every other copy.
			this.item_box_pos = item_box_pos;
			this.item_box_num = item_box_num;

			this.mine_pos = mine_pos;
			this.mine_num = mine_num;

			this.wall_pos = wall_pos;
			this.wall_num = wall_num;
			this.hoop_pos = hoop_pos;
			this.hoop_num = hoop_num;

			this.hoop2_pos = hoop2_pos;
			this.hoop2_num = hoop2_num;

			this.symbol_pos = symbol_pos;
			this.symbol_num = symbol_num;
		}
	}
}
