using UnityEngine;

// The level-select screen: one button per level (Level_1 .. Level_N), locked past the levels
// unlocked; choosing an unlocked level shows its target board, from which TR_Play loads it.
public class SelectLevelNew : MonoBehaviour {

	public static SelectLevelNew mee;
	public SelectLevelStrip LevelStrip;

	void Awake ()
	{
		mee = this;
	}

	void Start ()
	{
		int unlocked = PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr, 1);
		for (int i = 0; i < loadState.totalLevels; i++) {
			int level = i + 1;
			bool locked = level > unlocked;

			GameObject button = new GameObject ("Level_" + level);
			button.transform.parent = transform;
			button.transform.localPosition = new Vector3 (-2.7f + (i % 4) * 1.8f, 4.5f - (i / 4) * 1.5f, 0f);
			button.AddComponent<BoxCollider> ();
			button.AddComponent<MeshRenderer> ().material.mainTexture = Resources.Load (locked ? "levelLocked" : "levelOpen") as Texture2D;

			GameObject number = new GameObject ("LevelNumber");
			number.transform.parent = button.transform;
			number.transform.localPosition = new Vector3 (0f, 0f, -0.1f);
			number.AddComponent<TextMesh> ().text = locked ? "locked" : level.ToString ();

			button.AddComponent<LevelButton> ().level = level;
		}
		// The strip and caves take the texture of the player's 30-level part, as the game's caves do (TreasureBoxAnimation).
		LevelStrip.SetTexure ((unlocked / 30) % 6);
	}

	void ChooseLevel (int level)
	{
		// Nothing is chosen while a board or popup is open, or for a locked level.
		if (TargetBoard.obj.IsLevelOpened || level > PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr, 1))
			return;
		RPlayer.obj.PlaySource5Clip (0, 1000);
		MironoLevelParserXML.currentLevel = level;
		TargetBoard.obj.ShowElements (level);
	}

	// Under the Facebook-failed popup the settings and target buttons stop taking taps.
	public void settingsColliderOFF ()
	{
		CollidersOff (arrowOptionsPage.obj.gameObject);
		CollidersOff (SettingPageAnim.obj.gameObject);
	}

	public void targetColliderOFF1 ()
	{
		CollidersOff (TargetBoard.obj.targetPage);
	}

	void CollidersOff (GameObject root)
	{
		foreach (Collider c in root.GetComponentsInChildren<Collider> ()) {
			c.enabled = false;
		}
	}

	class LevelButton : MonoBehaviour {

		public int level;

		void OnMouseDown ()
		{
			SelectLevelNew.mee.ChooseLevel (level);
		}
	}
}
