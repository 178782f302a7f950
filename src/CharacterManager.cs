/*
 * Keeps one of several character models visible and swaps to an older one as the highest level
 * reached crosses fixed thresholds. Start shows only the model at initCharacter.
 * ChangeStateCharacter tracks the maximum level and, at most once per stage, calls SetCharacter.
 * SetCharacter moves the new model to where the previous array entry stood and attaches a
 * transformation effect to it.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
	private Vector3 actualPosition;

	private int maxLevelReached;

	private bool isYoung;

	private bool isAdult;

	private bool isOld;

	public GameObject[] characterModes;

	public GameObject transformationParticle;

	public int initCharacter;

	private void Start()
	{
		this.isYoung = false;
		this.isAdult = false;
		this.isOld = false;
		for (int i = 0; i < this.characterModes.Length; i++)
		{
			this.characterModes[i].SetActive(false);
		}
		this.characterModes[this.initCharacter].SetActive(true);
	}

	/// <summary>
	/// playerState must be between 1 and the last index of characterModes, because the position is
	/// read from the entry just before it.
	/// </summary>
	public void SetCharacter(int playerState)
	{
		for (int i = 0; i < this.characterModes.Length; i++)
		{
			this.characterModes[i].SetActive(false);
		}
		this.actualPosition = this.characterModes[playerState - 1].transform.position;
		this.characterModes[playerState].SetActive(true);
		this.characterModes[playerState].transform.position = this.actualPosition;
		GameObject particle = Instantiate(this.transformationParticle, Vector3.zero, Quaternion.identity) as GameObject;
		particle.transform.parent = this.characterModes[playerState].transform;
		particle.transform.position = this.characterModes[playerState].transform.position;
	}

	public void ChangeStateCharacter(int levelReached)
	{
		// The maximum only grows, so a stage once reached is never left; for example, 25 followed
		// by 10 still counts as adult.
		if (levelReached > this.maxLevelReached)
		{
			this.maxLevelReached = levelReached;
		}
		Debug.Log("Max Level Reached: " + this.maxLevelReached);
		// Thresholds are tested from oldest down, so a first call with 60 goes straight to old and
		// never shows young or adult; the flags stop a repeat transformation on later calls within
		// the same stage.
		if (this.maxLevelReached >= Constants.OLD_STATE)
		{
			if (!this.isOld)
			{
				this.isOld = true;
				this.SetCharacter((int)PLAYER_STATE.OLD);
			}
		}
		else if (this.maxLevelReached >= Constants.ADULT_STATE)
		{
			if (!this.isAdult)
			{
				this.isAdult = true;
				this.SetCharacter((int)PLAYER_STATE.ADULT);
			}
		}
		else if (this.maxLevelReached >= Constants.YOUNG_STATE && !this.isYoung)
		{
			this.isYoung = true;
			this.SetCharacter((int)PLAYER_STATE.YOUNG);
		}
	}
}
