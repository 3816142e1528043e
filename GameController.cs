using System;
using UnityEngine;
[Serializable]
public class GameController : MonoBehaviour
{
	// The level's HUD: the player's counts in NGUI labels, its panels and icons shown or hidden.
	public CameraControlZombieRaid Player;

	public UILabel BulletsLabel;

	public UILabel HealthLabel;

	public UILabel CoinsLabel;

	public UILabel ZombiesLabel;

	public UILabel KillsLabel;

	public UILabel FoundLabel;

	public UILabel CoverLabel;

	public GameObject ContinuePanel;

	public GameObject ShieldIcon;

	public GameObject GateTimer;

	public GameObject CoverButton;

	private int Coins;

	private int Zombies;

	private int Kills;

	public virtual void SetBullets(int val){
		BulletsLabel.text = val.ToString();
	}

	// The player has already changed its health when it sends these.
	public virtual void ChangeHealth(int val){
		HealthLabel.text = Player.Health.ToString();
	}

	public virtual void IncreaseHealth(int val){
		HealthLabel.text = Player.Health.ToString();
	}

	public virtual void CoinCollect(int val){
		Coins += val;
		CoinsLabel.text = Coins.ToString();
	}

	// Kept as the player keeps its own count: never below 0.
	public virtual void ZombieCount(int val){
		Zombies = Math.Max(0, Zombies + val);
		ZombiesLabel.text = Zombies.ToString();
	}

	public virtual void SmashedSuspect(){
		Kills++;
		KillsLabel.text = Kills.ToString();
	}

	public virtual void ShowContinuePanel(){
		NGUITools.SetActive(ContinuePanel, true);
	}

	public virtual void GotShield(){
		NGUITools.SetActive(ShieldIcon, true);
	}

	public virtual void RemoveShield(){
		NGUITools.SetActive(ShieldIcon, false);
	}

	public virtual void StartGateTimerNow(){
		NGUITools.SetActive(GateTimer, true);
	}

	public virtual void FoundHead02(){
		FoundLabel.text = "Found Head 02";
	}

	public virtual void FoundHead03(){
		FoundLabel.text = "Found Head 03";
	}

	public virtual void FoundArmor01(){
		FoundLabel.text = "Found Armor 01";
	}

	public virtual void FoundArmor02(){
		FoundLabel.text = "Found Armor 02";
	}

	public virtual void FoundArmor03(){
		FoundLabel.text = "Found Armor 03";
	}

	public virtual void FoundJetPack(){
		FoundLabel.text = "Found Jet Pack";
	}

	public virtual void Cover(bool val){
		NGUITools.SetActive(CoverButton, val);
	}

	// True when the robot has just left cover, so the button offers to take cover again.
	public virtual void CoverLableChange(bool val){
		CoverLabel.text = val ? "Take Cover" : "Out Of Cover";
	}
}
