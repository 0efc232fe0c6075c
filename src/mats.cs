/*
 * Colors material 0 blue and material 1 yellow, then sets each to half alpha. The renderer needs
 * at least two materials.
 */
using System;
using UnityEngine;

[Serializable]
public class mats : MonoBehaviour
{
	public mats()
	{
	}
	public virtual void Start()
	{
		this.renderer.materials[0].color = Color.blue;
		this.renderer.materials[1].color = Color.yellow;
		// Color is a struct, so the alpha is changed on a copy and written back.
		Color secondColor = this.renderer.materials[1].color;
		secondColor.a = 0.5f;
		this.renderer.materials[1].color = secondColor;
		Color firstColor = this.renderer.materials[0].color;
		firstColor.a = 0.5f;
		this.renderer.materials[0].color = firstColor;
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
