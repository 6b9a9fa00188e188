// Replacement of the game-structure framework: the game manager with its levels, worlds, characters
// and player, keeping only what the game's scripts use.
using UnityEngine;

namespace GameFramework.GameObjects.Components
{
}

namespace GameFramework.GameObjects.Components.Gui.Labels
{
}

namespace GameFramework.GameStructure
{
	public class GameItem
	{
		public string Name;
		public int Number;
		public bool IsUnlocked;
	}

	public class GameItemsManager
	{
		public GameItem[] Items;
		public GameItem Selected;

		// Items numbered from 0, named by kind and number, the first one unlocked and selected.
		public GameItemsManager(string kind, int count)
		{
			Items = new GameItem[count];
			for (int i = 0; i < count; i++)
				Items[i] = new GameItem { Name = kind + i, Number = i, IsUnlocked = i == 0 };
			Selected = Items[0];
		}

		public void Unlocked(GameItem item)
		{
			item.IsUnlocked = true;
		}
	}

	public class Player
	{
		public int Coins;

		public void AddCoins(int coins)
		{
			Coins += coins;
		}

		public void UpdatePlayerPrefs()
		{
			PlayerPrefs.SetInt("Coins", Coins);
		}
	}

	public class GameManager : MonoBehaviour
	{
		public static GameManager Instance;
		public GameItemsManager Levels;
		public GameItemsManager Worlds;
		public GameItemsManager Characters;
		public Player Player = new Player();
		public bool IsUnlocked;

		void Awake()
		{
			Instance = this;
		}
	}
}
