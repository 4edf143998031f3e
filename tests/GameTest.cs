using System;
using System.Collections.Generic;
using Example;
using StandIn;
using UnityEngine;
using Xunit;

// The engine stand-in and PlayerPrefs are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Each test starts from empty settings and plays the example's scene through its input lines.
	public abstract class GameTest
	{
		protected Scene s;

		protected GameTest() { PlayerPrefs.DeleteAll(); }

		protected void Start()
		{
			s = Scene.Build();
			Host.Frame();
		}

		protected void Do(params string[] lines)
		{
			foreach (string line in lines) Program.Handle(s, line);
		}

		// What read() gives after each frame for the given seconds, each change once.
		protected static List<T> Seen<T>(Func<T> read, float seconds)
		{
			List<T> seen = new List<T> { read() };
			for (int i = 0; i < Math.Round(seconds / Host.FrameTime); i++)
			{
				Host.Frame();
				if (!Equals(read(), seen[seen.Count - 1])) seen.Add(read());
			}
			return seen;
		}

		// Leaves one enemy on the stage, and no new ones coming.
		protected EnemyController Only(int index, float timeToShoot = 1000)
		{
			s.generator.timeAddNewEnemy = 1000;
			foreach (EnemyController e in s.enemies) e.hidden();
			EnemyController only = s.enemies[index];
			only.timeToShoot = timeToShoot;
			only.appear();
			Host.Frame();
			return only;
		}
	}
}
