/*
 * Serializable pair of float path settings, changePath and changeOffset.
 */
using UnityEngine;

//길찾기 정보
[System.Serializable]
public class PathManagerValue
{
	public float changePath;
	public float changeOffset;
}
