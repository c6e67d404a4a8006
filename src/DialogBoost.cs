/*
 * Boost purchase dialog: Awake writes localized labels, ShowDialogBoost and CloseDialogBoost
 * toggle the panel through animator triggers and the clickable flag, and payResult handles a JSON
 * payment reply. A successful reply maps payIndex to a boost id, activates it through
 * PreferencesGetter and, 0.35 s later, LoadPlay hides the panel and starts play in a way that
 * depends on the current scene.
 */
using UnityEngine;
using System;
using LitJson;
using UnityEngine.UI;

public class DialogBoost : MonoBehaviour {
	
		public GameObject titleTXT;

		public GameObject button_70seconds;
		public GameObject button_100seconds;
		public GameObject button_120seconds;
		public GameObject button_from5;
		public GameObject button_from10;
		public GameObject button_from20;
		public GameObject button_combo;
		public GameObject button_cancel;


	//definidos em cada cena
	public GameObject panelBoost;
		public GameObject buttonWatchAds;
		/// <summary>
		/// clickable is set true on show and false on close or after the first recognized boost
		/// click, so further taps while open are ignored.
		/// </summary>
		private bool clickable;


		void Awake (){

		// Every label is indexed by LanguagesDetector.languageToUse, so each string list needs an
		// entry at that index.
		titleTXT.GetComponent<Text> ().text = StringsHandler.boost_title_list [LanguagesDetector.languageToUse];
		button_70seconds.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_1_list [LanguagesDetector.languageToUse];
		button_100seconds.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_2_list [LanguagesDetector.languageToUse];
		button_120seconds.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_3_list [LanguagesDetector.languageToUse];
		button_from5.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_4_list [LanguagesDetector.languageToUse];
		button_from10.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_5_list [LanguagesDetector.languageToUse];
		button_from20.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_6_list [LanguagesDetector.languageToUse];
		button_combo.GetComponentInChildren<Text> ().text = StringsHandler.boost_name_7_list [LanguagesDetector.languageToUse];
		button_cancel.GetComponentInChildren<Text> ().text = StringsHandler.bt_cancel_list [LanguagesDetector.languageToUse];

		}


		void Update() {
			
		}

		private void Start() {
			
		}

		public void ShowDialogBoost() {
			Debug.Log ("click ShowDialogBoost");
			panelBoost.SetActive (true);
			// The Animator is taken from this same GameObject and driven only by the appear and
			// disappear triggers.
			GetComponent<Animator> ().SetTrigger ("appear");
			clickable = true;
		}

		public void CloseDialogBoost() {
			clickable = false;
			GetComponent<Animator> ().SetTrigger ("disappear");
			// The panel is hidden 0.35 s after the disappear trigger rather than at once.
			Invoke ("RemovePanel", 0.35f);
		}

		public void RemovePanel() {
			panelBoost.SetActive (false);
		}

		public void OnClickBoost(string boost) {
		string boostType=string.Empty;
			// Ids outside the seven listed leave clickable true.
			if (clickable) {

				if (boost.Equals ("70seconds")) {
					clickable = false;
				boostType = "70seconds";

				} else if (boost.Equals ("100seconds")) {
					clickable = false;
				boostType = "100seconds";

				} else if (boost.Equals ("120seconds")) {
					clickable = false;
				boostType = "120seconds";

				} 
				else if (boost.Equals ("form5")) {
					clickable = false;
					boostType = "form5";

				} else if (boost.Equals ("form10")) {
					clickable = false;
					boostType = "form10";

				} 
				else if (boost.Equals ("form20")) {
					clickable = false;
					boostType = "form20";

				} else if (boost.Equals ("combo")) {
					clickable = false;
					boostType = "combo";


				} 
			}
		}



		public void payResult(string message) {
			Debug.Log ("payResult");
			// The message must hold a bool result, a string failReason when result is false, and
			// an int payIndex; the casts expect exactly these types.
			JsonData json = JsonMapper.ToObject (message);
			bool result = (bool) json["result"];
			string failReason= string.Empty;
			if(!result){
				failReason= (string) json["failReason"];
			}

			int payIndex_boost = (int) json["payIndex"];
			Debug.Log (string.Empty+result+" "+failReason+" "+payIndex_boost);

			string boostType = null;
			if (result) {

				// payIndex 1 to 7 maps to the same ids OnClickBoost accepts; any other value
				// leaves boostType null, which is passed to activeABoots as is.
				switch(payIndex_boost){
				
				case 1:
					boostType = "70seconds";
					break;
				case 2:
					boostType = "100seconds";
					break;
				case 3:
					boostType = "120seconds";
					break;

				case 4:
					boostType = "form5";
					break;
				case 5:
					boostType = "form10";
					break;
				case 6:
					boostType = "form20";
					break;
				case 7:
					boostType = "combo";
					break;
				default:
					break;
				}

				PreferencesGetter.activeABoots(boostType);
				// LoadPlay waits the same 0.35 s used when closing the dialog.
				Invoke ("LoadPlay", 0.35f);

			}
		}


		public void LoadPlay(){
		Debug.Log ("LoadPlay 1");
		panelBoost.SetActive (false);

		// The start path depends on the loaded scene name: main menu animates into 01a_Play, the
		// lose screen starts a new game, and in any other scene only the panel is hidden.
		if (Application.loadedLevelName.Equals ("00_Main")) {
			Debug.Log ("LoadPlay 2");
			GameObject.Find("AnimationUIHandler").GetComponent<animationUIController_menu>().AnimateOutUI("01a_Play");				
		}else if(Application.loadedLevelName.Equals ("02_Lose")){
			Debug.Log ("LoadPlay 3");

			GameObject.Find("AnimationUIHandler").GetComponent<animationUIController_lose>().NewGame();							

		}

	}





}
