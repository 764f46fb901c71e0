/*
 * Serializable kerning entry: two integer fields and a float adjustment amount.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontKerning
{
	public int c0;
	public int c1;
	public float amount;
}
