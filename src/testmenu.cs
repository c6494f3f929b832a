/*
 * Calls DreadOutMenu actions: a mouse click runs the action chosen by opsi, and the cmd methods
 * call several of the same actions directly. dlg and tut count through conversation and tutorial
 * ids. dlg advances on each conversation start, and tut advances when a tutorial reports back. The
 * back methods are passed to those calls as callbacks, and the cutscene one sets the game status
 * back to in-game.
 */
using System;
using UnityEngine;

[Serializable]
public class testmenu : MonoBehaviour {
	public int opsi;
	public int dlg;
	public int tut;
	public Level_Status Level;
	public AudioClip suarahp;
	/// <summary>
	/// Only tut is set here; dlg is first set to 1 in Start, so it stays 0 until Start runs.
	/// </summary>
	public testmenu() {
		this.tut = 1;
	}
	public virtual void Start() {
		this.dlg = 1;
		GameObject levelStatus = GameObject.Find("@Level_Status");
		this.Level = (Level_Status) levelStatus.GetComponent(typeof(Level_Status));
		// The as cast gives null if the loaded asset is missing or is not an AudioClip.
		this.suarahp = Resources.Load("iraedit_mixdown") as AudioClip;
		return;
	}
	public virtual void cmdStartMainMenu() {
		DreadOutMenu.StartMainMenu();
		return;
	}
	public virtual void cmdStartMenu() {
		DreadOutMenu.StartMenu();
		return;
	}
	public virtual void cmdStartPauseMenu() {
		DreadOutMenu.StartPauseMenu();
		return;
	}
	public virtual void cmdStartConvo(object args) {
		DebugConsole.Log("cmdStartConvo  " + this.dlg);
		DreadOutMenu.StartConvo(this.dlg, this.backFromConvo, "hahaha");
		// dlg advances after each start, so successive calls use ids 1, 2, 3, 4 and then return to
		// 1.
		this.dlg += 1;
		if (this.dlg > 4) {
			this.dlg = 1;
		}
		return;
	}
	public virtual void cmdCloseConvo() {
		DreadOutMenu.CloseConvo();
		return;
	}
	public virtual void cmdSaveGame() {
		DreadOutMenu.SaveGame(this.Level);
		return;
	}
	public virtual void cmdPlayGame() {
		DreadOutMenu.SwitchScene("Game");
		return;
	}
	public virtual void OnMouseDown() {
		if (this.opsi == 1) {
			DreadOutMenu.StartMainMenu();
		}
		if (this.opsi == 2) {
			DreadOutMenu.StartMenu();
		}
		if (this.opsi == 3) {
			DreadOutMenu.StartPauseMenu();
		}
		if (this.opsi == 4) {
			// This path wraps after 6 rather than 4, so clicks cycle through ids 1 to 6; both
			// paths share the same dlg counter.
			DreadOutMenu.StartConvo(this.dlg, this.backFromConvo, "hahaha");
			this.dlg += 1;
			if (this.dlg > 6) {
				this.dlg = 1;
			}
		}
		if (this.opsi == 5) {
			DreadOutMenu.CloseConvo();
		}
		if (this.opsi == 6) {
			// Copies the pending slot name into the level before saving.
			this.Level.NamaPlayer = DreadOut.newSlot;
			DreadOutMenu.SaveGame(this.Level);
			print("levelReached " + this.Level.NamaPlayer);
		}
		if (this.opsi == 7) {
			print("levelReached " + this.Level.NamaPlayer);
		}
		if (this.opsi == 8) {
			DreadOutMenu.StartTutorial(this.tut, this.backFromTutorial, "hahaha");
		}
		if (this.opsi == 9) {
			// sfxVolume is scaled by 0.01, so a value of 100 plays the clip at full volume.
			this.audio.PlayOneShot(this.suarahp, DreadOut.sfxVolume * 0.01f);
			// The status is set to cutscene before the subtitles start, and backFromCutScene,
			// passed as their callback, sets it back to in-game.
			Level_Status.GameStatus = Level_Status.STATUS_CUTSCENE;
			DreadOutMenu.StartSubtitles(1, this.backFromCutScene, "hahaha");
		}
		return;
	}
	public virtual void backFromCutScene(string param) {
		Level_Status.GameStatus = Level_Status.STATUS_INGAME;
		return;
	}
	public virtual void backFromTutorial(string param) {
		print("backFromTutorial " + param);
		// tut changes only here, cycling through 1 to 9 as each tutorial reports back.
		this.tut += 1;
		if (this.tut > 9) {
			this.tut = 1;
		}
		return;
	}
	public virtual void backFromConvo(string param) {
		print("backFromConvo " + param);
		return;
	}
	public virtual void Update() {
		return;
	}
	public virtual void Main() {}
}
