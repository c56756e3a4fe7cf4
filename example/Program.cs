/*
 * Runs the game's scripts from the console. It registers both scene builders, loads Menu and runs
 * a tenth of a second of frames. It then reads one command per line until input ends or
 * Application.Quit sets Host.quit. Do turns each line into a wait, a key release, a move of a
 * named object, or a call of a named method on one of that object's components, and then runs 0.1
 * s more so the scripts react. Show then prints the active scene, the visible panels, the
 * non-empty texts, the enabled sounds, and each live actor's position and animation state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part on the stand-in in stubs/: loads the Menu scene, runs frames, and reads the
/// player's lines from standard input (see README), printing after each what a player would see.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Host.Load ("Menu");
		Host.Run (0.1f);
		Show ();
		string line;
		// A blank or all-space line is skipped without echo or Show, because splitting it leaves
		// no words.
		while (!Host.quit && (line = Console.ReadLine ()) != null) 
		{
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine ("> " + line);
			try 
			{
				Do (words);
			} 
			catch (Exception e) 
			{
				// A failing reflected call arrives as TargetInvocationException, so its inner
				// exception carries the script's own message; parse and lookup errors come through
				// directly.
				Console.WriteLine ("can't do '" + line + "': " + (e.InnerException ?? e).Message);
			}
			Show ();
		}
	}

	static void Do (string[] words)
	{
		// Invariant culture makes "0.5" parse the same on every locale; a missing word throws
		// IndexOutOfRangeException, which Main reports.
		float Number (int i) => float.Parse (words[i], CultureInfo.InvariantCulture);

		if (words[0] == "wait") 
		{
			Host.Run (Number (1));
			return;
		}
		if (words[0] == "key") 
		{
			Host.Release (Enum.Parse<KeyCode> (words[1]));
		} 
		else 
		{
			// move takes the object name as its second word; every other command names the object
			// first and the method second.
			var name = words[0] == "move" ? words[1] : words[0];
			var go = GameObject.Find (name);
			// The engine's bool conversion treats a destroyed object as missing too.
			if (!go) 
			{
				Console.WriteLine ("no object " + name + " is shown");
				return;
			}
			if (words[0] == "move") 
			{
				go.transform.position = new Vector3 (Number (2), Number (3), Number (4));
			} 
			else 
			{
				// What a UI button does: the method of that name on one of the object's components, with its string.
				var arguments = words.Skip (2).ToArray<object> ();
				// Only public methods whose parameters are all strings, as many as the remaining
				// words, can match; the first component offering one wins.
				var target = go.GetComponents<Component> ()
					.Select (c => (c, m: c.GetType ().GetMethod (words[1], arguments.Select (a => typeof (string)).ToArray ())))
					.FirstOrDefault (t => t.m != null);
				if (target.m == null) 
				{
					Console.WriteLine (name + " has no method " + words[1] + " taking " + arguments.Length + " words");
					return;
				}
				target.m.Invoke (target.c, arguments);
			}
		}
		// Every command except wait runs six frames afterwards, so Start, Update and a pending
		// scene load happen before Show prints.
		Host.Run (0.1f);
	}

	static void Show ()
	{
		// A panel that carries a Canvas counts as shown only while that Canvas is enabled, which
		// is how hidden mobile controls stay out of the list.
		var shown = Scenes.panels.Where (p => p && p.activeInHierarchy && (p.GetComponent<Canvas> () == null || p.GetComponent<Canvas> ().enabled));
		Console.WriteLine ("[" + SceneManager.GetActiveScene ().name + (Time.timeScale == 0 ? ", frozen" : "") + "] shown: " + string.Join (" ", shown.Select (p => p.name)));
		foreach (Text text in UnityEngine.Object.FindObjectsOfType (typeof (Text))) 
		{
			if (!string.IsNullOrEmpty (text.text)) Console.WriteLine ("  " + text.name + ": " + text.text);
		}
		var sounds = UnityEngine.Object.FindObjectsOfType (typeof (AudioSource)).Where (a => ((AudioSource) a).enabled);
		Console.WriteLine ("  sounds on: " + string.Join (" ", sounds.Select (a => a.name)));
		foreach (var actor in Scenes.actors.Where (a => a && a.activeInHierarchy)) 
		{
			var animation = actor.GetComponent<Animation> ();
			var animator = actor.GetComponent<Animator> ();
			// Only these three Animator flags are printed, and only those that are true.
			var bools = animator ? new[] { "run", "Kick", "Close" }.Where (animator.GetBool) : Enumerable.Empty<string> ();
			Console.WriteLine ("  " + actor.name + " at " + actor.transform.position + " " + string.Join (" ", bools.Prepend (animation ? animation.clip : null)).Trim ());
		}
	}
}
