/*
 * Holds one mosaic piece: its sprite, grid cell, home and scattered positions, and flags.
 * setTransform must run after sprite is set, so ColliderTransform returns the sprite's transform.
 */
using UnityEngine;

public class MosaicObject {

	public tk2dSprite sprite;
	public int x;
	public int y;
	public Vector3 defPos;
	public Vector3 randomPos;
	public bool isRandomized;
	public bool isOnRightPlace;
	Transform colliderTransform;
	
	void Start () 
	{
		x=0;
		y=0;
		isOnRightPlace=false;
		defPos = new Vector3();
		isRandomized=false;
	}
	public void setTransform()
	{
		colliderTransform=sprite.transform;
	}

	public Transform ColliderTransform{ get{ return colliderTransform; } }

	void Update () 
	{

	}

}
