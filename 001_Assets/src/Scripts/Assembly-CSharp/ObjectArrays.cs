/*
 * Holds fixed-capacity arrays of scene objects, each paired with a count. Awake allocates 200
 * symbols, 20 item boxes and 50 hoops and zeroes those three counts.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectArrays : MonoBehaviour
{
	public GameObject[] _symbols;
	public int			_symbolsN;
	public GameObject[] _itemboxes;
	public int			_itemboxesN;
	public GameObject[] _hoops;
	public int			_hoopsN;
	/// <summary>
	/// Awake leaves these two arrays and their counts untouched.
	/// </summary>
	public GameObject[] _etcobj;
	public int			_etcobjN;
	public GameObject[] _railobj;
	public int			_railobjN;
	
    public virtual void Awake()
    {
		_symbols = new GameObject[200];
		_itemboxes = new GameObject[20];
		_hoops = new GameObject[50];
		_symbolsN = 0;
		_itemboxesN = 0;
		_hoopsN = 0;
	}

}
