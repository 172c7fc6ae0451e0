/*
 * Shows a prompt to buy ad removal when the main menu returns and a countdown of games played has
 * reached zero. Each showing resets the countdown to the next gap and doubles that gap. Declines
 * are counted, and once there are more than three the prompt stops appearing by itself. Decline
 * count and countdown are kept in PlayerPrefs. Subscribing to game states happens in Initialize,
 * which runs only on the first Show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class ControlBuyAdds : MonoBehaviour {
	
	[SerializeField]
	private Button notBuy;
	
	[SerializeField]
	private Button buy;
	
	[SerializeField]
	private GameObject protectScreenBuy;

	private Animator animator;

	private int timesNotShowBuyAds;
	private bool initialized;

	/// <summary>
	/// Not saved, so each session the gaps start again at 4, then 8, 16 and so on.
	/// </summary>
	private int nextGamesToShow = 4;
	private int remainingGamesToShow = 2;

	[Space(10)]
	[Header("-- Language Texts --")]
	public Text message;
	public Text buttonNot;
	public Text buttonBuy;
	
	private void Initialize() {
		GameManager.Instance.onStateChanged.AddListener(GameStateChanged);

		message.text = LanguageStrings.Instance.MessageBuyAds;
		buttonNot.text = LanguageStrings.Instance.ButtonNotAds;
		buttonBuy.text = LanguageStrings.Instance.ButtonBuyAds;

		animator = GetComponent<Animator> ();
		LoadData ();

		initialized = true;
	}

	public void LoadData() {
		if (PlayerPrefs.HasKey ("NotShowBuyAds")) {
			timesNotShowBuyAds = PlayerPrefs.GetInt ("NotShowBuyAds");
		}
		if (PlayerPrefs.HasKey ("RemainingGamesToShow")) {
			remainingGamesToShow = PlayerPrefs.GetInt ("RemainingGamesToShow");
		}
	}

	private void SaveData() {
		PlayerPrefs.SetInt ("NotShowBuyAds", timesNotShowBuyAds);
		PlayerPrefs.SetInt ("RemainingGamesToShow", remainingGamesToShow);
	}

	public void GameStateChanged(GameState gameState) {
		switch (gameState) {
			case GameState.MainMenu:
				// Allows decline counts 0 to 3, so a fourth decline ends the automatic prompts.
				if (!AdsManager.Instance.NoAdsPurchased && timesNotShowBuyAds <= 3 && remainingGamesToShow <= 0) {
					Show();
				}
				break;
			case GameState.InGame:
				if (!AdsManager.Instance.NoAdsPurchased) {
					remainingGamesToShow--;
				}
				break;
		}
	}

	public void Show() {
		if (!AdsManager.Instance.NoAdsPurchased) {
			// Stops a Deactivate pending from an earlier Hide, which would otherwise switch off
			// this new showing.
			CancelInvoke("Deactivate");
			gameObject.SetActive (false);
			
			if (!initialized) {
				Initialize ();
			}
			
			protectScreenBuy.SetActive (true);
			gameObject.SetActive (true);
			remainingGamesToShow = nextGamesToShow;
			nextGamesToShow *= 2;
		} else {
			GameManager.Instance.FacebookURL();
		}
	}

	public void NotBuy() {
		Analytics.CustomEvent ("NotBuy");

		timesNotShowBuyAds++;
		Hide ();
		SaveData ();
	}

	public void Hide() {
		protectScreenBuy.SetActive (false);
		animator.SetTrigger ("Out");
		// The 3-second delay gives the "Out" animation time to play before the object is disabled.
		Invoke ("Deactivate", 3f);
	}

	public void Deactivate() {
		gameObject.SetActive (false);
	}
}
