/*
 * Holds a ground block's grid cell, which the field builders set when they create the block.
 */
using UnityEngine;

public class GroundBlockControl : MonoBehaviour 
{
	public Vector2? coords;
}
