using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the level: each line of standard input is one frame's held keys (a left, d right, space jump).
/// </summary>
public static class Program
{
	public static void Main()
	{
		Application.levelCount = 2;
		Application.s_LevelLoader = Level.Build;
		Application.LoadLevel(0);
		string keys;
		string hud = null;
		while((keys = Console.ReadLine()) != null)
		{
			Input.s_Keys = keys;
			Engine.Frame();
			string text = GUI.s_Labels.OfType<string>().FirstOrDefault();
			if(text != null && text != hud)
				Console.WriteLine("HUD " + (hud = text));
		}
		Console.WriteLine("player " + PlayerController.player.position + ", camera " + Level.s_Background.transform.position);
		Console.WriteLine("background front " + Level.s_Background.mBackGroundFront.renderer.material.GetTextureOffset("_MainTex") + ", back " + Level.s_Background.mBackGroundBack.renderer.material.GetTextureOffset("_MainTex"));
		Console.WriteLine("score " + CollectableManager.instance.GetScore() + ", goal " + Goal.instance.mGoalState);
	}
}
