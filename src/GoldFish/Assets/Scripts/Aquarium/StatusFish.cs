/*
 * Draws one fish entry in the aquarium status list. Initialize stores the fish and its sprite and
 * name, and Update then refreshes the sell icon, rank badge, name offset and goodbye markers every
 * frame from that fish. A click opens the status dialog through StatusManager, except in goodbye
 * selection mode or for a fish already gone (fishGrowth -1). GoodByeFishSetButton toggles the
 * fish's goodByeFlg, limited to six selected fish across aquariumManager.aquariumFishList.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatusFish : MonoBehaviour {
	[SerializeField]private AquariumManager aquariumManager;
	[SerializeField]private StatusManager statuslManager;
	[SerializeField]private GameObject sellIcon;

	[SerializeField]private List<GameObject> rankObjectList;

	public AquariumFish aquariumFish;
	public UISprite uiSprite;
	public UILabel nameUILabel;
	public int number = 0;
	private int status = -1;
	public int kindType = 0;

	[SerializeField]private GameObject goodByeIcon;
	[SerializeField]private GameObject goodByeCheck;
	[SerializeField]private GameObject goodByeMaxFilter;

	public void Initialize(int iNumber,int status,string spriteName,string nameString,int kindType,AquariumFish aquariumFish) {
		number = iNumber;
		uiSprite.spriteName = spriteName;		
		nameUILabel.text = nameString;
		this.kindType = kindType;

		this.status = status;
		this.aquariumFish = aquariumFish;

		// Run once now so the row is drawn before Unity's first frame.
		Update();
	}

	private void Update() {
		if(aquariumFish.fishGrowth == 1){
			sellIcon.gameObject.SetActive(true);
		}else{
			sellIcon.gameObject.SetActive(false);
		}

		RankObjectCheck();

		if(aquariumFish.fishGrowth == -1){
			nameUILabel.transform.localPosition = new Vector3(0f,0f,0f);
		}else{
			nameUILabel.transform.localPosition = new Vector3(20f,0f,0f);
		}

		GoodByeCheck();
	}

	/// <summary>
	/// Clamps rank into 1..4 on the fish itself. A fish with fishGrowth -1 shows no rank badge at
	/// all.
	/// </summary>
	private void RankObjectCheck(){
		if(aquariumFish.rank >= 4){
			aquariumFish.rank = 4;
		}
		if(aquariumFish.rank <= 1){
			aquariumFish.rank = 1;
		}

		for(int i=0,max=rankObjectList.Count; i<max; i++){
			if(rankObjectList[i] == null){continue;}

			if(i == (aquariumFish.rank-1)){
				rankObjectList[i].gameObject.SetActive(true);
			}else{
				rankObjectList[i].gameObject.SetActive(false);
			}

			if(aquariumFish.fishGrowth == -1){
				rankObjectList[i].gameObject.SetActive(false);
			}
		}
	}

	void OnClick () {
		if(statuslManager.goodByeShowFlg){return;}
		
		if(aquariumFish.fishGrowth != -1){
			statuslManager.StasuShow(this);
			AudioManager.Play(Audio.SeAllButton);
			TutorialAquarium.TutorialNext();
		}
	}

	private void GoodByeCheck(){
		if(statuslManager.goodByeShowFlg && aquariumFish.fishGrowth != -1){
			goodByeIcon.gameObject.SetActive(true);
		}else{
			goodByeIcon.gameObject.SetActive(false);
		}

		if(aquariumFish.goodByeFlg){
			goodByeCheck.gameObject.SetActive(true);
		}else{
			goodByeCheck.gameObject.SetActive(false);
		}

		// Counts selected fish across the whole aquarium. At six, every unselected row is covered
		// by the max filter, while selected rows stay clear so they can still be unselected.
		int maxCount = 0;
		for(int i=0,max=aquariumManager.aquariumFishList.Count; i<max; i++){
			if(aquariumManager.aquariumFishList[i] == null){continue;}
			if(aquariumManager.aquariumFishList[i].goodByeFlg){
				maxCount++;
			}
		}

		if(maxCount >= 6){
			if(aquariumFish.goodByeFlg){
				goodByeMaxFilter.gameObject.SetActive(false);
			}else{
				goodByeMaxFilter.gameObject.SetActive(true);
			}
		}else{
			goodByeMaxFilter.gameObject.SetActive(false);
		}
		
	}

	/// <summary>
	/// Unselecting always works. Selecting a seventh fish calls StatusManager.GoodbyeMax instead,
	/// using the same limit of six as GoodByeCheck.
	/// </summary>
	public void GoodByeFishSetButton(){
		if(aquariumFish.goodByeFlg){
			aquariumFish.goodByeFlg = false;
		}else{
			int maxCount = 0;
			for(int i=0,max=aquariumManager.aquariumFishList.Count; i<max; i++){
				if(aquariumManager.aquariumFishList[i] == null){continue;}
				if(aquariumManager.aquariumFishList[i].goodByeFlg){
					maxCount++;
				}
			}

			if(maxCount >= 6){
				statuslManager.GoodbyeMax();
			}else{
				aquariumFish.goodByeFlg = true;
			}
		}
	}
}
