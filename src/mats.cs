using System;
using UnityEngine;

[Serializable]
public class mats : MonoBehaviour
{
	public mats()
	{
	}
	/// <summary>
	/// Sets two material colours at half alpha, so the renderer needs at least two materials.
	/// </summary>
	public virtual void Start()
	{
		this.renderer.materials[0].color = Color.blue;
		this.renderer.materials[1].color = Color.yellow;
		float _1 = (float)0.5f;
		// Color is a struct, so it is copied, changed, then written back.
		Color rez0 = ((Color) (this.renderer.materials[1].color));
		float _2 = rez0.a = (float) (_1);
		Color rez1 = ((Color) (this.renderer.materials[1].color = rez0));
		float _3 = (float)0.5f;
		Color rez2 = ((Color) (this.renderer.materials[0].color));
		float _4 = rez2.a = (float) (_3);
		Color rez3 = ((Color) (this.renderer.materials[0].color = rez2));
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
