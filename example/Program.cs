// Plays the game from typed input: builds the scene, then does the engine's part for each line of
// standard input, handing touches and button presses to the scripts and running the frames.
using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		const string Help = "inputs: press X Y, drag X Y, release, tilt X Y, fire, grenade, help, level N, language NAME, wait S";

		public static void Main()
		{
			Scene s = Scene.Build();
			Host.Frame();
			Console.WriteLine(Help);
			Console.WriteLine(Status(s));
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				// A blank line splits into no words, so w[0] below would throw on it.
				if (line.Trim() == "") continue;
				string said = Handle(s, line);
				if (said != null) Console.WriteLine(said);
				Console.WriteLine(Status(s));
			}
		}

		// Runs one input line; returns what is said about it, if anything.
		public static string Handle(Scene s, string line)
		{
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			float x = 0, y = 0;
			// True only for a word followed by exactly two numbers. Anything else leaves x and y
			// at 0 and falls through to the other cases.
			bool xy = w.Length == 3 && Number(w[1], out x) && Number(w[2], out y);
			// Read before the switch because drag and release need a finger already down.
			bool down = Input.touchCount > 0;
			switch (w[0])
			{
				case "press" when xy:
					Input.SetTouch(TouchPhase.Began, x, y);
					Host.Frame(() => s.stage.gameObject.SendMessage("OnPress", true));
					return null;
				case "drag" when xy && down:
					Input.SetTouch(TouchPhase.Moved, x, y);
					Host.Frame(() => s.stage.gameObject.SendMessage("OnDrag", null));
					return null;
				case "release" when w.Length == 1 && down:
					// Release takes no coordinates, so the finger lifts where the pointer already
					// is.
					Input.SetTouch(TouchPhase.Ended, Input.mousePosition.x, Input.mousePosition.y);
					Host.Frame(() => s.stage.gameObject.SendMessage("OnPress", false));
					return null;
				// These match only when the guarded drag and release above did not, that is with
				// no finger down, so they must stay below them.
				case "drag" when xy:
				case "release" when w.Length == 1:
					return "no finger is down: press first";
				case "tilt" when xy:
					Input.acceleration = new Vector3(x, y, 0);
					Host.Frame();
					return null;
				case "fire" when w.Length == 1:
					Host.Frame(s.gameScript.fire);
					return null;
				case "grenade" when w.Length == 1:
					// It flies from the hand; its blow-up event comes after one second of flight.
					Host.Frame(() => UnityEngine.Object.Instantiate(s.grenadePrefab, s.hand.transform.position, Quaternion.identity)
						.GetComponent<Grenade>().Invoke("blowUp", 1f));
					return null;
				case "help" when w.Length == 1:
					if (!s.dialog.gameObject.activeSelf) return "the help dialog is closed";
					Host.Frame(s.dialog.nextHelp);
					return "help page " + (s.dialog.help1.activeSelf ? 1 : 2) + (s.dialog.gameObject.activeSelf ? "" : ", dialog closed");
				case "level" when w.Length == 2 && int.TryParse(w[1], out int n):
					// Tiles are numbered from 1 for the user: "level 5" picks s.tiles[4].
					if (n < 1 || n > s.tiles.Length) return "no tile " + n + "; tiles are 1 to " + s.tiles.Length;
					LevelScript tile = s.tiles[n - 1];
					// A disabled NGUI button takes no tap.
					if (!tile.GetComponent<UIButton>().enabled) return "tile " + n + " is locked\n" + Tiles(s);
					Host.Frame(tile.setSelected);
					return Tiles(s);
				case "language" when w.Length == 2:
					// The name must match a list entry exactly, case included.
					if (!s.languages.items.Contains(w[1])) return "no language " + w[1] + "; the list has " + string.Join(", ", s.languages.items);
					Host.Frame(() => s.languages.value = w[1]);
					return "language " + Localization.language;
				// Zero, negative or unparsable seconds fall to the default case.
				case "wait" when w.Length == 2 && Number(w[1], out float seconds) && seconds > 0:
					Host.Run(seconds);
					return null;
				default:
					return "not understood: " + string.Join(" ", w) + "\n" + Help;
			}
		}

		/// <summary>
		/// Invariant culture, so "0.5" parses the same whatever the system locale.
		/// </summary>
		static bool Number(string text, out float value) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

		static string Status(Scene s)
		{
			Transform stage = s.stage.transform;
			string enemies = string.Join(", ", s.enemies.Where(e => e.gameObject.activeSelf).Select(e => e.name + " " + e.enemyState));
			return string.Format(CultureInfo.InvariantCulture,
				"aim {0} | stage {1} x{2:F1} | hand {3} {4:F0}deg | health {5:F0} | score {6} | kills {7} | streak {8} | enemies: {9}",
				s.gameScript.isAim ? "on" : "off", stage.localPosition, stage.localScale.x, s.hand.transform.localPosition,
				s.hand.transform.localEulerAngles.z, s.player.health, s.player.score, s.player.totalStageKill,
				s.player.continousShot, enemies == "" ? "none" : enemies);
		}

		static string Tiles(Scene s)
		{
			return "tiles: " + string.Join(" | ", s.tiles.Select(t => t.id + " " + (t.imgLock.activeSelf ? "locked"
				: new[] { t.star1, t.star2, t.star3 }.Count(star => star.activeSelf) + " stars") + (t.imgBorder.activeSelf ? " [selected]" : "")));
		}
	}
}
