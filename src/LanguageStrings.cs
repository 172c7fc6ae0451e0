/*
 * Keeps localized UI and story text as one Dictionary<SystemLanguage, string> per text item and
 * serves each item through a read-only property keyed by the device language. Awake publishes the
 * component through the static Instance, then fills every table in one pass. Any property read
 * before that Awake has run finds an empty table and throws KeyNotFoundException. Each getter
 * reads Application.systemLanguage at call time and returns that language's entry if the table has
 * one, otherwise the English entry. Callers reach the strings as
 * LanguageStrings.Instance.<Property>, so Instance has to be non-null and Awake finished before
 * the first read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// As a MonoBehaviour it must sit on an active GameObject, placed in a scene or added with
/// AddComponent, for Unity to call Awake. Field initializers create all the dictionaries when Unity
/// constructs the component, but they hold no entries until Awake runs. Each component instance
/// owns its own set of tables; nothing here is shared between instances except the static reference
/// below.
/// </summary>
public class LanguageStrings : MonoBehaviour 
{
	/// <summary>
	/// Points to the LanguageStrings whose Awake ran most recently and starts as null. If a second
	/// component wakes, it overwrites this reference, and the first component's tables remain
	/// reachable only through direct references to it. Unity does not order Awake calls between
	/// different objects unless script execution order is set. A script that reads Instance in its
	/// own Awake can therefore still see null. Reading it from Start or later avoids that race
	/// within a scene.
	/// </summary>
	static LanguageStrings instance = null;
	/// <summary>
	/// Holds an address string per language, with keys for English and Spanish only. Every other
	/// system language, including SystemLanguage.Unknown, goes through the getter's fallback and
	/// receives the English address.
	/// </summary>
	Dictionary<SystemLanguage, string> valletroURL = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// One of four tables with twelve keys, together with role_4, role_5 and role_13. Besides the
	/// ten languages most tables share, it adds French and German. A French or German device
	/// therefore sees native text for this message but English for most other properties.
	/// </summary>
	Dictionary<SystemLanguage, string> adsError = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// From this table on, most tables hold the same ten keys: English, Spanish, Portuguese,
	/// Japanese, Chinese, ChineseSimplified, ChineseTraditional, Italian, Russian and Korean.
	/// Chinese and its two variants are separate enum values, so each needs its own key to avoid
	/// the English fallback. A device reporting French or German reads this table's English entry.
	/// </summary>
	Dictionary<SystemLanguage, string> play = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> quit = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tryAgain = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> newScore = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> minionsKilled = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> bossesKilled = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// The lower-case field name does not clash with UnityEngine.Time, but the matching upper-case
	/// property below does inside this class.
	/// </summary>
	Dictionary<SystemLanguage, string> time = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> achievements = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> leaderboards = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> music = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> sounds = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> donations = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> credits = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> resume = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> backMainMenu = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> backOptions = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// These two tables hold two lines of dialogue. Some entries start with a dash character and
	/// some do not. The getters return each entry verbatim, so any leading punctuation or spacing
	/// comes from the table itself, not from the lookup.
	/// </summary>
	Dictionary<SystemLanguage, string> firstSentence = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> secondSentence = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> mainTeam = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> jam = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> translations = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// Entries in this table embed the C# escape "\n", which becomes a real newline character. The
	/// text therefore arrives already split into two lines. The Korean entry contains no "\n" and
	/// stays a single paragraph unless the UI element wraps it.
	/// </summary>
	Dictionary<SystemLanguage, string> explanation = new Dictionary<SystemLanguage, string>();

	/// <summary>
	/// The numbered roles are eighteen separate fields rather than an array or list. Adding a
	/// nineteenth means writing a field, a property and an Add block in Awake by hand. role_4,
	/// role_5 and role_13 carry French and German keys, and the rest use the ten-language set.
	/// </summary>
	Dictionary<SystemLanguage, string> role_1 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_2 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_3 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_4 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_5 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_6 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_7 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_8 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_9 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_10 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_11 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_12 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_13 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_14 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_15 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_16 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_17 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> role_18 = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// Ten-language table declared with the roles. It is filled in Awake after role_18, and
	/// insertion order has no effect on lookups.
	/// </summary>
	Dictionary<SystemLanguage, string> web = new Dictionary<SystemLanguage, string>();

	/// <summary>
	/// Fifteen numbered tutorial lines, each in its own field with its own property. There is no
	/// indexer or array accessor. Code that steps through the lines by a counter has to map each
	/// index to a property itself, for example with a switch.
	/// </summary>
	Dictionary<SystemLanguage, string> tutorial_1 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_2 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_3 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_4 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_5 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_6 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_7 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_8 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_9 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_10 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_11 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_12 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_13 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_14 = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> tutorial_15 = new Dictionary<SystemLanguage, string>();

	/// <summary>
	/// shareMessage entries are complete sentences that end in the same trailing text in every
	/// language. They contain no composite-format placeholder such as {0}, so string.Format cannot
	/// insert a score into them. Any score has to be concatenated by the caller.
	/// </summary>
	Dictionary<SystemLanguage, string> share = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> shareMessage = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// These three tables hold a prompt and two button labels that go with it. All three use the
	/// ten-language set, so French and German devices get the English versions.
	/// </summary>
	Dictionary<SystemLanguage, string> messageBuyAds = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> buttonNotAds = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> buttonBuyAds = new Dictionary<SystemLanguage, string>();
	/// <summary>
	/// Both tutorial-related tables hold eleven keys: the ten common languages plus German, with no
	/// French. On a German device both properties return German text. On a French device both fall
	/// back to English.
	/// </summary>
	Dictionary<SystemLanguage, string> questionTutorial = new Dictionary<SystemLanguage, string>();
	Dictionary<SystemLanguage, string> buttonTutorial = new Dictionary<SystemLanguage, string>();

	/// <summary>
	/// Returns the static field as it is. There is no lazy creation and no scene search. The value
	/// is null until some LanguageStrings has run Awake. Nothing in this class clears it, so after
	/// that component is destroyed the reference stays set, and Unity's overloaded == makes it
	/// compare equal to null.
	/// </summary>
	public static LanguageStrings Instance
	{
		get
		{
			return instance;
		}
	}
	/// <summary>
	/// Every getter in this class uses this two-step lookup: ContainsKey on the system language,
	/// then the indexer on either that language or English. Example: on a Spanish device
	/// ContainsKey(Spanish) is true and the Spanish address is returned. On a Japanese device it is
	/// false, so valletroURL[English] is returned. Awake adds an English key to every table, so
	/// after Awake no getter reaches a missing key.
	/// </summary>
	public string ValletroURL
	{
		get 
		{
			return valletroURL.ContainsKey (Application.systemLanguage) ? valletroURL [Application.systemLanguage] : valletroURL [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Worked example: on a French device ContainsKey(French) is true here, so the French message
	/// is returned. On a device reporting Dutch, neither this nor any other table has a key, so the
	/// English message is returned.
	/// </summary>
	public string AdsError
	{
		get 
		{
			return adsError.ContainsKey (Application.systemLanguage) ? adsError [Application.systemLanguage] : adsError [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Nothing is cached. Each read repeats both dictionary lookups and reads
	/// Application.systemLanguage again. A UI text component assigned once from this property keeps
	/// the string it received and does not refresh on its own.
	/// </summary>
	public string Play
	{
		get 
		{
			return play.ContainsKey (Application.systemLanguage) ? play [Application.systemLanguage] : play [SystemLanguage.English];
		}
	}
	/// <summary>
	/// On a device that reports SystemLanguage.Unknown, ContainsKey fails and the English label is
	/// returned, the same path as any language without an entry.
	/// </summary>
	public string Quit
	{
		get 
		{
			return quit.ContainsKey (Application.systemLanguage) ? quit [Application.systemLanguage] : quit [SystemLanguage.English];
		}
	}
	public string TryAgain
	{
		get 
		{
			return tryAgain.ContainsKey (Application.systemLanguage) ? tryAgain [Application.systemLanguage] : tryAgain [SystemLanguage.English];
		}
	}
	public string NewScore
	{
		get 
		{
			return newScore.ContainsKey (Application.systemLanguage) ? newScore [Application.systemLanguage] : newScore [SystemLanguage.English];
		}
	}
	public string MinionsKilled
	{
		get 
		{
			return minionsKilled.ContainsKey (Application.systemLanguage) ? minionsKilled [Application.systemLanguage] : minionsKilled [SystemLanguage.English];
		}
	}
	public string BossesKilled
	{
		get 
		{
			return bossesKilled.ContainsKey (Application.systemLanguage) ? bossesKilled [Application.systemLanguage] : bossesKilled [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Inside this class, the simple name Time resolves to this string property before the
	/// UnityEngine.Time type. Code added here that needs frame timing must write
	/// UnityEngine.Time.deltaTime explicitly, or it will not compile.
	/// </summary>
	public string Time
	{
		get 
		{
			return time.ContainsKey (Application.systemLanguage) ? time [Application.systemLanguage] : time [SystemLanguage.English];
		}
	}
	public string Achievements
	{
		get 
		{
			return achievements.ContainsKey (Application.systemLanguage) ? achievements [Application.systemLanguage] : achievements [SystemLanguage.English];
		}
	}
	public string Leaderboards
	{
		get 
		{
			return leaderboards.ContainsKey (Application.systemLanguage) ? leaderboards [Application.systemLanguage] : leaderboards [SystemLanguage.English];
		}
	}
	public string Music
	{
		get 
		{
			return music.ContainsKey (Application.systemLanguage) ? music [Application.systemLanguage] : music [SystemLanguage.English];
		}
	}
	public string Sounds
	{
		get 
		{
			return sounds.ContainsKey (Application.systemLanguage) ? sounds [Application.systemLanguage] : sounds [SystemLanguage.English];
		}
	}
	public string Donations
	{
		get 
		{
			return donations.ContainsKey (Application.systemLanguage) ? donations [Application.systemLanguage] : donations [SystemLanguage.English];
		}
	}
	public string Credits
	{
		get 
		{
			return credits.ContainsKey (Application.systemLanguage) ? credits [Application.systemLanguage] : credits [SystemLanguage.English];
		}
	}
	public string Resume
	{
		get 
		{
			return resume.ContainsKey (Application.systemLanguage) ? resume [Application.systemLanguage] : resume [SystemLanguage.English];
		}
	}
	/// <summary>
	/// BackMainMenu and BackOptions read two separate tables with separate entries, so a label
	/// changed in one does not affect the other.
	/// </summary>
	public string BackMainMenu
	{
		get 
		{
			return backMainMenu.ContainsKey (Application.systemLanguage) ? backMainMenu [Application.systemLanguage] : backMainMenu [SystemLanguage.English];
		}
	}
	public string BackOptions
	{
		get 
		{
			return backOptions.ContainsKey (Application.systemLanguage) ? backOptions [Application.systemLanguage] : backOptions [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Returns the dialogue line verbatim, including any leading dash, so the caller should not add
	/// its own prefix if it wants the text to appear once.
	/// </summary>
	public string FirstSentence
	{
		get 
		{
			return firstSentence.ContainsKey (Application.systemLanguage) ? firstSentence [Application.systemLanguage] : firstSentence [SystemLanguage.English];
		}
	}
	public string SecondSentence
	{
		get 
		{
			return secondSentence.ContainsKey (Application.systemLanguage) ? secondSentence [Application.systemLanguage] : secondSentence [SystemLanguage.English];
		}
	}
	public string MainTeam
	{
		get 
		{
			return mainTeam.ContainsKey (Application.systemLanguage) ? mainTeam [Application.systemLanguage] : mainTeam [SystemLanguage.English];
		}
	}
	public string Jam
	{
		get 
		{
			return jam.ContainsKey (Application.systemLanguage) ? jam [Application.systemLanguage] : jam [SystemLanguage.English];
		}
	}
	public string Translations
	{
		get 
		{
			return translations.ContainsKey (Application.systemLanguage) ? translations [Application.systemLanguage] : translations [SystemLanguage.English];
		}
	}
	/// <summary>
	/// The returned string may contain a newline character, depending on the language. A
	/// single-line UI element receiving it will show a break or cut it off according to its own
	/// overflow settings.
	/// </summary>
	public string Explanation
	{
		get 
		{
			return explanation.ContainsKey (Application.systemLanguage) ? explanation [Application.systemLanguage] : explanation [SystemLanguage.English];
		}
	}

	/// <summary>
	/// Role_1 through Role_9 return the role labels stored in Awake. Each one falls back to English
	/// for French and German except Role_4 and Role_5, which carry those keys.
	/// </summary>
	public string Role_1 
	{
		get 
		{
			return role_1.ContainsKey (Application.systemLanguage) ? role_1 [Application.systemLanguage] : role_1 [SystemLanguage.English];
		}
	}
	public string Role_2
	{
		get 
		{
			return role_2.ContainsKey (Application.systemLanguage) ? role_2 [Application.systemLanguage] : role_2 [SystemLanguage.English];
		}
	}
	public string Role_3
	{
		get 
		{
			return role_3.ContainsKey (Application.systemLanguage) ? role_3 [Application.systemLanguage] : role_3 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// One of the few getters that returns native text for French and German devices, because
	/// role_4 is filled with those two keys as well.
	/// </summary>
	public string Role_4
	{
		get 
		{
			return role_4.ContainsKey (Application.systemLanguage) ? role_4 [Application.systemLanguage] : role_4 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// role_5 is filled with twelve keys, French and German included. Lookups for those languages
	/// therefore stop at ContainsKey and never take the English fallback branch.
	/// </summary>
	public string Role_5
	{
		get 
		{
			return role_5.ContainsKey (Application.systemLanguage) ? role_5 [Application.systemLanguage] : role_5 [SystemLanguage.English];
		}
	}
	public string Role_6
	{
		get 
		{
			return role_6.ContainsKey (Application.systemLanguage) ? role_6 [Application.systemLanguage] : role_6 [SystemLanguage.English];
		}
	}
	public string Role_7
	{
		get 
		{
			return role_7.ContainsKey (Application.systemLanguage) ? role_7 [Application.systemLanguage] : role_7 [SystemLanguage.English];
		}
	}
	public string Role_8
	{
		get 
		{
			return role_8.ContainsKey (Application.systemLanguage) ? role_8 [Application.systemLanguage] : role_8 [SystemLanguage.English];
		}
	}
	public string Role_9
	{
		get 
		{
			return role_9.ContainsKey (Application.systemLanguage) ? role_9 [Application.systemLanguage] : role_9 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Role_10 through Role_18 return names of languages, each written in the device's own
	/// language. Example: Role_10 on a Spanish device returns the Spanish word for Portuguese, and
	/// on a Japanese device the Japanese word.
	/// </summary>
	public string Role_10
	{
		get 
		{
			return role_10.ContainsKey (Application.systemLanguage) ? role_10 [Application.systemLanguage] : role_10 [SystemLanguage.English];
		}
	}
	public string Role_11
	{
		get 
		{
			return role_11.ContainsKey (Application.systemLanguage) ? role_11 [Application.systemLanguage] : role_11 [SystemLanguage.English];
		}
	}
	public string Role_12
	{
		get 
		{
			return role_12.ContainsKey (Application.systemLanguage) ? role_12 [Application.systemLanguage] : role_12 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// The only language-name getter whose table also holds French and German keys. A German device
	/// gets the German word for English here, but English text from Role_10 to Role_12 and Role_14
	/// to Role_18.
	/// </summary>
	public string Role_13
	{
		get 
		{
			return role_13.ContainsKey (Application.systemLanguage) ? role_13 [Application.systemLanguage] : role_13 [SystemLanguage.English];
		}
	}
	public string Role_14
	{
		get 
		{
			return role_14.ContainsKey (Application.systemLanguage) ? role_14 [Application.systemLanguage] : role_14 [SystemLanguage.English];
		}
	}
	public string Role_15
	{
		get 
		{
			return role_15.ContainsKey (Application.systemLanguage) ? role_15 [Application.systemLanguage] : role_15 [SystemLanguage.English];
		}
	}
	public string Role_16
	{
		get 
		{
			return role_16.ContainsKey (Application.systemLanguage) ? role_16 [Application.systemLanguage] : role_16 [SystemLanguage.English];
		}
	}
	public string Role_17
	{
		get 
		{
			return role_17.ContainsKey (Application.systemLanguage) ? role_17 [Application.systemLanguage] : role_17 [SystemLanguage.English];
		}
	}
	public string Role_18
	{
		get 
		{
			return role_18.ContainsKey (Application.systemLanguage) ? role_18 [Application.systemLanguage] : role_18 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Ten-language lookup. French and German devices receive the English entry.
	/// </summary>
	public string Web
	{
		get 
		{
			return web.ContainsKey (Application.systemLanguage) ? web [Application.systemLanguage] : web [SystemLanguage.English];
		}
	}

	/// <summary>
	/// Tutorial_1 to Tutorial_15 share this lookup shape and each uses the ten-language set. A
	/// French or German device therefore reads the whole tutorial in English.
	/// </summary>
	public string Tutorial_1
	{
		get 
		{
			return tutorial_1.ContainsKey (Application.systemLanguage) ? tutorial_1 [Application.systemLanguage] : tutorial_1 [SystemLanguage.English];
		}
	}
	public string Tutorial_2
	{
		get 
		{
			return tutorial_2.ContainsKey (Application.systemLanguage) ? tutorial_2 [Application.systemLanguage] : tutorial_2 [SystemLanguage.English];
		}
	}
	public string Tutorial_3
	{
		get 
		{
			return tutorial_3.ContainsKey (Application.systemLanguage) ? tutorial_3 [Application.systemLanguage] : tutorial_3 [SystemLanguage.English];
		}
	}
	public string Tutorial_4
	{
		get 
		{
			return tutorial_4.ContainsKey (Application.systemLanguage) ? tutorial_4 [Application.systemLanguage] : tutorial_4 [SystemLanguage.English];
		}
	}
	public string Tutorial_5
	{
		get 
		{
			return tutorial_5.ContainsKey (Application.systemLanguage) ? tutorial_5 [Application.systemLanguage] : tutorial_5 [SystemLanguage.English];
		}
	}
	public string Tutorial_6
	{
		get 
		{
			return tutorial_6.ContainsKey (Application.systemLanguage) ? tutorial_6 [Application.systemLanguage] : tutorial_6 [SystemLanguage.English];
		}
	}
	public string Tutorial_7
	{
		get 
		{
			return tutorial_7.ContainsKey (Application.systemLanguage) ? tutorial_7 [Application.systemLanguage] : tutorial_7 [SystemLanguage.English];
		}
	}
	public string Tutorial_8
	{
		get 
		{
			return tutorial_8.ContainsKey (Application.systemLanguage) ? tutorial_8 [Application.systemLanguage] : tutorial_8 [SystemLanguage.English];
		}
	}
	public string Tutorial_9
	{
		get 
		{
			return tutorial_9.ContainsKey (Application.systemLanguage) ? tutorial_9 [Application.systemLanguage] : tutorial_9 [SystemLanguage.English];
		}
	}
	public string Tutorial_10
	{
		get 
		{
			return tutorial_10.ContainsKey (Application.systemLanguage) ? tutorial_10 [Application.systemLanguage] : tutorial_10 [SystemLanguage.English];
		}
	}
	public string Tutorial_11
	{
		get 
		{
			return tutorial_11.ContainsKey (Application.systemLanguage) ? tutorial_11 [Application.systemLanguage] : tutorial_11 [SystemLanguage.English];
		}
	}
	public string Tutorial_12
	{
		get 
		{
			return tutorial_12.ContainsKey (Application.systemLanguage) ? tutorial_12 [Application.systemLanguage] : tutorial_12 [SystemLanguage.English];
		}
	}
	public string Tutorial_13
	{
		get 
		{
			return tutorial_13.ContainsKey (Application.systemLanguage) ? tutorial_13 [Application.systemLanguage] : tutorial_13 [SystemLanguage.English];
		}
	}
	public string Tutorial_14
	{
		get 
		{
			return tutorial_14.ContainsKey (Application.systemLanguage) ? tutorial_14 [Application.systemLanguage] : tutorial_14 [SystemLanguage.English];
		}
	}
	/// <summary>
	/// The last numbered tutorial line. There is no property past Tutorial_15, so a counter that
	/// goes beyond fifteen has nothing to map to here.
	/// </summary>
	public string Tutorial_15
	{
		get 
		{
			return tutorial_15.ContainsKey (Application.systemLanguage) ? tutorial_15 [Application.systemLanguage] : tutorial_15 [SystemLanguage.English];
		}
	}

	public string Share
	{
		get 
		{
			return share.ContainsKey (Application.systemLanguage) ? share [Application.systemLanguage] : share [SystemLanguage.English];
		}
	}
	/// <summary>
	/// The returned sentence is already complete for sharing and carries no placeholder. A caller
	/// that wants to include a score must build the final text around this string.
	/// </summary>
	public string ShareMessage
	{
		get 
		{
			return shareMessage.ContainsKey (Application.systemLanguage) ? shareMessage [Application.systemLanguage] : shareMessage [SystemLanguage.English];
		}
	}
	public string MessageBuyAds
	{
		get 
		{
			return messageBuyAds.ContainsKey (Application.systemLanguage) ? messageBuyAds [Application.systemLanguage] : messageBuyAds [SystemLanguage.English];
		}
	}
	/// <summary>
	/// ButtonNotAds and ButtonBuyAds read two independent tables. Both use the ten-language set, so
	/// they fall back to English together on French and German devices.
	/// </summary>
	public string ButtonNotAds
	{
		get 
		{
			return buttonNotAds.ContainsKey (Application.systemLanguage) ? buttonNotAds [Application.systemLanguage] : buttonNotAds [SystemLanguage.English];
		}
	}
	public string ButtonBuyAds
	{
		get 
		{
			return buttonBuyAds.ContainsKey (Application.systemLanguage) ? buttonBuyAds [Application.systemLanguage] : buttonBuyAds [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Eleven-key table: German returns German text, while French and any other unlisted language
	/// return the English question.
	/// </summary>
	public string QuestionTutorial
	{
		get 
		{
			return questionTutorial.ContainsKey (Application.systemLanguage) ? questionTutorial [Application.systemLanguage] : questionTutorial [SystemLanguage.English];
		}
	}
	/// <summary>
	/// Same eleven keys as QuestionTutorial, so the two appear in the same language on any given
	/// device.
	/// </summary>
	public string ButtonTutorial
	{
		get 
		{
			return buttonTutorial.ContainsKey (Application.systemLanguage) ? buttonTutorial [Application.systemLanguage] : buttonTutorial [SystemLanguage.English];
		}
	}

	/// <summary>
	/// Unity calls Awake once per component instance, when its GameObject is first active. All
	/// tables are filled here with Dictionary.Add, which throws ArgumentException if a key is added
	/// twice to the same table. A single duplicate language line stops Awake at that statement.
	/// Every table filled after it stays empty, and its property then throws KeyNotFoundException
	/// on any read. When adding a language, check that the block does not already contain that key.
	/// </summary>
	void Awake()
	{
		// Instance is published before any table is filled. If an Add below throws, Instance still
		// points at this component, and only the tables filled before the failing line return
		// text.
		instance = this;

		// This is the English entry that every other language falls back to for ValletroURL.
		valletroURL.Add (SystemLanguage.English, "http://en.gamestudio.example/");
		// The only non-English key in this table. Every other language reaches the English address
		// through the getter's fallback.
		valletroURL.Add (SystemLanguage.Spanish, "http://gamestudio.example/");

		// This block shows the full twelve-key set. Removing the French or German line here would
		// not fail anywhere; those devices would silently switch to the English message.
		adsError.Add (SystemLanguage.English, "No ads available or connection error. Check your connection settings.");
		adsError.Add (SystemLanguage.Spanish, "No hay anuncios disponibles o no dispones de conexión. Comprueba la configuración de tu conexión a internet.");
		adsError.Add (SystemLanguage.French, "Aucune annonce disponible ou erreur de connexion. Vérifiez les paramètres de connexion.");
		adsError.Add (SystemLanguage.Italian, "Nessun annuncio disponibile o errore di connessione. Controllare le impostazioni di connessione.");
		adsError.Add (SystemLanguage.Portuguese, "Nenhum anúncio disponível ou erro de conexão. Verifique as suas definições de ligação.");
		adsError.Add (SystemLanguage.Japanese, "ない、広告が利用可能であるか、または接続エラー。あなたの接続設定を確認してください。");
		adsError.Add (SystemLanguage.German, "Keine Anzeigen verfügbar oder Verbindungsfehler. Überprüfen Sie Ihre Verbindungseinstellungen.");
		adsError.Add (SystemLanguage.Korean, "아니 광고를 사용할 수 또는 연결 오류입니다. 연결 설정을 확인합니다.");
		adsError.Add (SystemLanguage.Chinese, "没有可用的广告或连接错误。 检查您的连接设置。");
		adsError.Add (SystemLanguage.ChineseSimplified, "没有可用的广告或连接错误。 检查您的连接设置。");
		adsError.Add (SystemLanguage.ChineseTraditional, "沒有可用的廣告或連接錯誤。 檢查您的連接設置。");
		adsError.Add (SystemLanguage.Russian, "Нет объявлений или нет подключения. Проверьте конфигурацию вашего интернет-соединения.");

		// The order of Add calls inside a block does not matter; a lookup uses only the key.
		// Omitting the English line, however, would make Play throw for every language not listed
		// here.
		play.Add (SystemLanguage.English, "Play");
		play.Add (SystemLanguage.Spanish, "Jugar");
		play.Add (SystemLanguage.Portuguese, "Jogar");
		play.Add (SystemLanguage.Japanese, "プレー");
		play.Add (SystemLanguage.Chinese, "开始游戏");
		play.Add (SystemLanguage.ChineseSimplified, "开始游戏");
		play.Add (SystemLanguage.ChineseTraditional, "開始遊戲");
		play.Add (SystemLanguage.Italian, "Gioca");
		play.Add (SystemLanguage.Russian, "Играть");
		play.Add (SystemLanguage.Korean, "놀이");

		quit.Add (SystemLanguage.English, "Quit");
		quit.Add (SystemLanguage.Spanish, "Salir");
		quit.Add (SystemLanguage.Portuguese, "Sair");
		quit.Add (SystemLanguage.Japanese, "終了");
		quit.Add (SystemLanguage.Chinese, "退出");
		quit.Add (SystemLanguage.ChineseSimplified, "退出");
		quit.Add (SystemLanguage.ChineseTraditional, "退出");
		quit.Add (SystemLanguage.Italian, "Esci");
		quit.Add (SystemLanguage.Russian, "выход");
		quit.Add (SystemLanguage.Korean, "출구");

		tryAgain.Add (SystemLanguage.English, "Try again");
		tryAgain.Add (SystemLanguage.Spanish, "Volver a intentarlo");
		tryAgain.Add (SystemLanguage.Portuguese, "Tente novamente");
		tryAgain.Add (SystemLanguage.Japanese, "再試行");
		tryAgain.Add (SystemLanguage.Chinese, "重新开始");
		tryAgain.Add (SystemLanguage.ChineseSimplified, "重新开始");
		tryAgain.Add (SystemLanguage.ChineseTraditional, "重新開始");
		tryAgain.Add (SystemLanguage.Italian, "Riprova");
		tryAgain.Add (SystemLanguage.Russian, "Попробуй еще раз");
		tryAgain.Add (SystemLanguage.Korean, "다시 시도하십시오.");

		newScore.Add (SystemLanguage.English, "New score!");
		newScore.Add (SystemLanguage.Spanish, "¡Nuevo récord!");
		newScore.Add (SystemLanguage.Portuguese, "¡Novo recorde!");
		newScore.Add (SystemLanguage.Japanese, "新記録!");
		newScore.Add (SystemLanguage.Chinese, "新纪录！");
		newScore.Add (SystemLanguage.ChineseSimplified, "新纪录！");
		newScore.Add (SystemLanguage.ChineseTraditional, "新紀錄!");
		newScore.Add (SystemLanguage.Italian, "Nuovo record!");
		newScore.Add (SystemLanguage.Russian, "Новая запись");
		newScore.Add (SystemLanguage.Korean, "새로운 점수!");

		// Uses the ten-language set. The Chinese entry repeats the ChineseSimplified text, since
		// Unity may report either enum value depending on platform.
		minionsKilled.Add (SystemLanguage.English, "Murkies killed");
		minionsKilled.Add (SystemLanguage.Spanish, "Oscuros eliminados");
		minionsKilled.Add (SystemLanguage.Portuguese, "Escuro eliminado");
		minionsKilled.Add (SystemLanguage.Japanese, "ムルキエが殺された");
		minionsKilled.Add (SystemLanguage.Chinese, "暗淘汰");
		minionsKilled.Add (SystemLanguage.ChineseSimplified, "暗淘汰");
		minionsKilled.Add (SystemLanguage.ChineseTraditional, "暗淘汰");
		minionsKilled.Add (SystemLanguage.Italian, "Oscuri eliminati");
		minionsKilled.Add (SystemLanguage.Russian, "Враги убиты");
		minionsKilled.Add (SystemLanguage.Korean, "죽은 적들");

		bossesKilled.Add (SystemLanguage.English, "Bosses killed");
		bossesKilled.Add (SystemLanguage.Spanish, "Jefes eliminados");
		bossesKilled.Add (SystemLanguage.Portuguese, "Chefes excluidos");
		bossesKilled.Add (SystemLanguage.Japanese, "死んだボス");
		bossesKilled.Add (SystemLanguage.Chinese, "删除头");
		bossesKilled.Add (SystemLanguage.ChineseSimplified, "删除头");
		bossesKilled.Add (SystemLanguage.ChineseTraditional, "刪除頭");
		bossesKilled.Add (SystemLanguage.Italian, "Boss eliminati");
		bossesKilled.Add (SystemLanguage.Russian, "Боссы убиты");
		bossesKilled.Add (SystemLanguage.Korean, "죽은 보스");

		time.Add (SystemLanguage.English, "Time");
		time.Add (SystemLanguage.Spanish, "Tiempo");
		time.Add (SystemLanguage.Portuguese, "Tempo");
		time.Add (SystemLanguage.Japanese, "時間");
		time.Add (SystemLanguage.Chinese, "时间");
		time.Add (SystemLanguage.ChineseSimplified, "时间");
		time.Add (SystemLanguage.ChineseTraditional, "時間");
		time.Add (SystemLanguage.Italian, "Tempo");
		time.Add (SystemLanguage.Russian, "время");
		time.Add (SystemLanguage.Korean, "시간");

		achievements.Add (SystemLanguage.English, "Achievements");
		achievements.Add (SystemLanguage.Spanish, "Logros");
		achievements.Add (SystemLanguage.Portuguese, "Conquistas");
		achievements.Add (SystemLanguage.Japanese, "業績");
		achievements.Add (SystemLanguage.Chinese, "收获");
		achievements.Add (SystemLanguage.ChineseSimplified, "收获");
		achievements.Add (SystemLanguage.ChineseTraditional, "收穫");
		achievements.Add (SystemLanguage.Italian, "Achievement");
		achievements.Add (SystemLanguage.Russian, "достижения");
		achievements.Add (SystemLanguage.Korean, "업적");

		leaderboards.Add (SystemLanguage.English, "Leaderboards");
		leaderboards.Add (SystemLanguage.Spanish, "Puntuaciones");
		leaderboards.Add (SystemLanguage.Portuguese, "Pontuação");
		leaderboards.Add (SystemLanguage.Japanese, "リーダーボード");
		leaderboards.Add (SystemLanguage.Chinese, "分数");
		leaderboards.Add (SystemLanguage.ChineseSimplified, "分数");
		leaderboards.Add (SystemLanguage.ChineseTraditional, "分數");
		leaderboards.Add (SystemLanguage.Italian, "Punteggio");
		leaderboards.Add (SystemLanguage.Russian, "рейтинги");
		leaderboards.Add (SystemLanguage.Korean, "순위표");

		music.Add (SystemLanguage.English, "Music");
		music.Add (SystemLanguage.Spanish, "Música");
		music.Add (SystemLanguage.Portuguese, "Musica");
		music.Add (SystemLanguage.Japanese, "音楽");
		music.Add (SystemLanguage.Chinese, "歌曲");
		music.Add (SystemLanguage.ChineseSimplified, "歌曲");
		music.Add (SystemLanguage.ChineseTraditional, "歌曲");
		music.Add (SystemLanguage.Italian, "Musica");
		music.Add (SystemLanguage.Russian, "музыка");
		music.Add (SystemLanguage.Korean, "음악");

		sounds.Add (SystemLanguage.English, "Effects");
		sounds.Add (SystemLanguage.Spanish, "Efectos");
		sounds.Add (SystemLanguage.Portuguese, "Efeitos");
		sounds.Add (SystemLanguage.Japanese, "エフェクト");
		sounds.Add (SystemLanguage.Chinese, "效果");
		sounds.Add (SystemLanguage.ChineseSimplified, "效果");
		sounds.Add (SystemLanguage.ChineseTraditional, "效果");
		sounds.Add (SystemLanguage.Italian, "Effetti");
		sounds.Add (SystemLanguage.Russian, "эффекты");
		sounds.Add (SystemLanguage.Korean, "효과");

		donations.Add (SystemLanguage.English, "Support us");
		donations.Add (SystemLanguage.Spanish, "Apóyanos");
		donations.Add (SystemLanguage.Portuguese, "Apóyanos");
		donations.Add (SystemLanguage.Japanese, "私たちを応援してください");
		donations.Add (SystemLanguage.Chinese, "支持我们吧");
		donations.Add (SystemLanguage.ChineseSimplified, "支持我们吧");
		donations.Add (SystemLanguage.ChineseTraditional, "支持我們吧");
		donations.Add (SystemLanguage.Italian, "Supportaci");
		donations.Add (SystemLanguage.Russian, "Поддерживать нас");
		donations.Add (SystemLanguage.Korean, "우리를 지원하십시오");

		// Korean is added before Russian here while other blocks use the reverse order. Dictionary
		// lookups ignore insertion order, so this has no effect on results.
		credits.Add (SystemLanguage.English, "Credits");
		credits.Add (SystemLanguage.Spanish, "Créditos");
		credits.Add (SystemLanguage.Portuguese, "Créditos");
		credits.Add (SystemLanguage.Japanese, "クレジット");
		credits.Add (SystemLanguage.Chinese, "积分");
		credits.Add (SystemLanguage.ChineseSimplified, "积分");
		credits.Add (SystemLanguage.ChineseTraditional, "積分");
		credits.Add (SystemLanguage.Italian, "Titoli di coda");
		credits.Add (SystemLanguage.Korean, "크레딧");
		credits.Add (SystemLanguage.Russian, "кредиты");

		resume.Add (SystemLanguage.English, "Resume");
		resume.Add (SystemLanguage.Spanish, "Reanudar");
		resume.Add (SystemLanguage.Portuguese, "Resumo");
		resume.Add (SystemLanguage.Japanese, "履歴書");
		resume.Add (SystemLanguage.Chinese, "简历");
		resume.Add (SystemLanguage.ChineseSimplified, "简历");
		resume.Add (SystemLanguage.ChineseTraditional, "簡歷");
		resume.Add (SystemLanguage.Italian, "Continua");
		resume.Add (SystemLanguage.Korean, "이력서");
		resume.Add (SystemLanguage.Russian, "Продолжить");

		backMainMenu.Add (SystemLanguage.English, "Return to menu");
		backMainMenu.Add (SystemLanguage.Spanish, "Volver al menú");
		backMainMenu.Add (SystemLanguage.Portuguese, "Voltar  para o menu");
		backMainMenu.Add (SystemLanguage.Japanese, "メニューに戻る");
		backMainMenu.Add (SystemLanguage.Chinese, "回到主页");
		backMainMenu.Add (SystemLanguage.ChineseSimplified, "回到主页");
		backMainMenu.Add (SystemLanguage.ChineseTraditional, "回到主頁");
		backMainMenu.Add (SystemLanguage.Italian, "Menu");
		backMainMenu.Add (SystemLanguage.Russian, "Вернуться к меню");
		backMainMenu.Add (SystemLanguage.Korean, "메뉴로 돌아 가기");

		backOptions.Add (SystemLanguage.English, "Back");
		backOptions.Add (SystemLanguage.Spanish, "Atrás");
		backOptions.Add (SystemLanguage.Portuguese, "Atrás");
		backOptions.Add (SystemLanguage.Japanese, "バック");
		backOptions.Add (SystemLanguage.Chinese, "退后");
		backOptions.Add (SystemLanguage.ChineseSimplified, "退后");
		backOptions.Add (SystemLanguage.ChineseTraditional, "退後");
		backOptions.Add (SystemLanguage.Italian, "Indietro");
		backOptions.Add (SystemLanguage.Russian, "назад");
		backOptions.Add (SystemLanguage.Korean, "뒤로");

		// The stored text is returned as written. Entries with and without a leading dash behave
		// the same in the lookup; only the displayed text differs.
		firstSentence.Add (SystemLanguage.English, "— Tell me boy, what would be of Light without the Darkness?");
		firstSentence.Add (SystemLanguage.Spanish, "— Dime, pequeño, ¿qué sería de la Luz sin la Oscuridad?");
		firstSentence.Add (SystemLanguage.Portuguese, "— Diga-me pequenho, como seria a luz sem a escuridão?");
		firstSentence.Add (SystemLanguage.Japanese, "— 男の子に教えてください。闇のない光はどうなりますか？");
		firstSentence.Add (SystemLanguage.Chinese, "— 告诉我，孩子，如果没有黑暗这么会有光？");
		firstSentence.Add (SystemLanguage.ChineseSimplified, "— 告诉我，孩子，如果没有黑暗这么会有光？");
		firstSentence.Add (SystemLanguage.ChineseTraditional, "— 告訴我，孩子，如果沒有黑暗這麼會有光？");
		firstSentence.Add (SystemLanguage.Italian, "Dimmi, piccolo, che farebbe la Luce senza l'Oscurità?");
		firstSentence.Add (SystemLanguage.Russian, "Скажи мне, мальчик, что было бы из Света без Тьмы?");
		firstSentence.Add (SystemLanguage.Korean, "말해봐, 꼬마 야. 어둠없이 빛은 어떻게 될 것입니까?");

		secondSentence.Add (SystemLanguage.English, "— Nothing");
		secondSentence.Add (SystemLanguage.Spanish, "— Nada");
		secondSentence.Add (SystemLanguage.Portuguese, "— Nada");
		secondSentence.Add (SystemLanguage.Japanese, "— 何もない");
		secondSentence.Add (SystemLanguage.Chinese, "— 什么不是");
		secondSentence.Add (SystemLanguage.ChineseSimplified, "— 什么不是");
		secondSentence.Add (SystemLanguage.ChineseTraditional, "— 什麼不是");
		secondSentence.Add (SystemLanguage.Italian, "— Niente");
		secondSentence.Add (SystemLanguage.Russian, "ничего");
		secondSentence.Add (SystemLanguage.Korean, "아무것도");

		mainTeam.Add (SystemLanguage.English, "Main Team");
		mainTeam.Add (SystemLanguage.Spanish, "Equipo Principal");
		mainTeam.Add (SystemLanguage.Portuguese, "Equipe principal");
		mainTeam.Add (SystemLanguage.Japanese, "メインチーム");
		mainTeam.Add (SystemLanguage.Chinese, "主队");
		mainTeam.Add (SystemLanguage.ChineseSimplified, "主队");
		mainTeam.Add (SystemLanguage.ChineseTraditional, "主隊");
		mainTeam.Add (SystemLanguage.Italian, "Squadra Principale");
		mainTeam.Add (SystemLanguage.Korean, "주요 팀");
		mainTeam.Add (SystemLanguage.Russian, "Основная команда");

		role_1.Add (SystemLanguage.English, "Programming and Game Design");
		role_1.Add (SystemLanguage.Spanish, "Programación y Game Design");
		role_1.Add (SystemLanguage.Portuguese, "Programação e Game Design");
		role_1.Add (SystemLanguage.Japanese, "プログラミングとゲームデザイン");
		role_1.Add (SystemLanguage.Chinese, "编程和游戏设计");
		role_1.Add (SystemLanguage.ChineseSimplified, "编程和游戏设计");
		role_1.Add (SystemLanguage.ChineseTraditional, "編程和遊戲設計");
		role_1.Add (SystemLanguage.Italian, "Programmazione e Game Design");
		role_1.Add (SystemLanguage.Russian, "Программирование и игровой дизайн");
		role_1.Add (SystemLanguage.Korean, "프로그래밍 및 게임 디자인");

		role_2.Add (SystemLanguage.English, "Concept Art and Game Design");
		role_2.Add (SystemLanguage.Spanish, "Arte conceptual y Game Design");
		role_2.Add (SystemLanguage.Portuguese, "Concepção de arte e Game Design");
		role_2.Add (SystemLanguage.Japanese, "コンセプトアートとゲームデザイン");
		role_2.Add (SystemLanguage.Chinese, "概念艺术与游戏设计");
		role_2.Add (SystemLanguage.ChineseSimplified, "概念艺术与游戏设计");
		role_2.Add (SystemLanguage.ChineseTraditional, "概念藝術與遊戲設計");
		role_2.Add (SystemLanguage.Italian, "Concept Art e Game Desing");
		role_2.Add (SystemLanguage.Russian, "Концептуальное искусство и игровой дизайн");
		role_2.Add (SystemLanguage.Korean, "컨셉 아트 및 게임 디자인");

		role_3.Add (SystemLanguage.English, "3D Art and Game Design");
		role_3.Add (SystemLanguage.Spanish, "Arte 3D y Game Design");
		role_3.Add (SystemLanguage.Portuguese, "Arte 3D e Game Design");
		role_3.Add (SystemLanguage.Japanese, "3Dアートとゲームデザイン");
		role_3.Add (SystemLanguage.Chinese, "3D艺术和游戏设计");
		role_3.Add (SystemLanguage.ChineseSimplified, "3D艺术和游戏设计");
		role_3.Add (SystemLanguage.ChineseTraditional, "3D藝術和遊戲設計");
		role_3.Add (SystemLanguage.Italian, "Arte 3D e Game Design");
		role_3.Add (SystemLanguage.Korean, "3D 아트 및 게임 디자인");
		role_3.Add (SystemLanguage.Russian, "3D-дизайн и игровой дизайн");

		// French and German lines make this table, and therefore Role_4, return native text for
		// those two languages, unlike most role tables.
		role_4.Add (SystemLanguage.English, "Animations");
		role_4.Add (SystemLanguage.Spanish, "Animaciones");
		role_4.Add (SystemLanguage.Portuguese, "Animações");
		role_4.Add (SystemLanguage.Japanese, "アニメーション");
		role_4.Add (SystemLanguage.Chinese, "动画");
		role_4.Add (SystemLanguage.ChineseSimplified, "动画");
		role_4.Add (SystemLanguage.ChineseTraditional, "動畫");
		role_4.Add (SystemLanguage.Italian, "Animazioni");
		role_4.Add (SystemLanguage.French, "Animations");
		role_4.Add (SystemLanguage.Russian, "Анимации");
		role_4.Add (SystemLanguage.Korean, "애니메이션");
		role_4.Add (SystemLanguage.German, "Animationen");

		// Filled with twelve keys like role_4. Removing the English line would make Role_5 throw
		// for any device language not listed in this block.
		role_5.Add (SystemLanguage.English, "");
		role_5.Add (SystemLanguage.Spanish, "");
		role_5.Add (SystemLanguage.Portuguese, "");
		role_5.Add (SystemLanguage.Japanese, "");
		role_5.Add (SystemLanguage.Chinese, "");
		role_5.Add (SystemLanguage.ChineseSimplified, "");
		role_5.Add (SystemLanguage.ChineseTraditional, "");
		role_5.Add (SystemLanguage.Italian, "");
		role_5.Add (SystemLanguage.French, "");
		role_5.Add (SystemLanguage.Russian, "");
		role_5.Add (SystemLanguage.Korean, "");
		role_5.Add (SystemLanguage.German, "");

		// jam is filled here, after the roles, although it is declared earlier. Block order only
		// matters when an Add throws partway through Awake, because it then decides which tables
		// end up filled.
		jam.Add (SystemLanguage.English, "Jam Team");
		jam.Add (SystemLanguage.Spanish, "Equipo Jam");
		jam.Add (SystemLanguage.Portuguese, "Equipe Jam");
		jam.Add (SystemLanguage.Japanese, "ジャムチーム");
		jam.Add (SystemLanguage.Chinese, "果酱团队");
		jam.Add (SystemLanguage.ChineseSimplified, "果酱团队");
		jam.Add (SystemLanguage.ChineseTraditional, "果醬團隊");
		jam.Add (SystemLanguage.Italian, "Squadra Jam");
		jam.Add (SystemLanguage.Russian, "Jam Команда");
		jam.Add (SystemLanguage.Korean, "잼 팀");

		// The "\n" inside each string becomes a newline character at compile time, so the
		// displayed text breaks where it appears. Any edited translation needs its own "\n" to
		// keep that layout.
		explanation.Add (SystemLanguage.English, "The initial idea of the game was developed in 72 hours as part of a game jam.\nLater three of us continued working on the project until we shaped it in its current form.");
		explanation.Add (SystemLanguage.Spanish, "La idea inicial del juego se desarrolló en 72 horas como parte de una game jam.\nMás tarde tres de nosotros continuamos trabajando en el proyecto hasta darle la forma actual.");
		explanation.Add (SystemLanguage.Portuguese, "A ideia inicial do jogo foi desenvolvido em 72 horas como parte de um Game Jam.\nMais tarde, três de nós continuam a trabalhar no projeto para dar a forma atual.");
		explanation.Add (SystemLanguage.Japanese, "ゲームの最初のコンセプトは、ゲームジャムの一環として、72時間で開発されました。\n我々はそれを現在のフォームを与えたまでは、後にプロジェクトに取り組んで、私たちの3人が続きました。");
		explanation.Add (SystemLanguage.Chinese, "游戏的初始概念在72小时内发展成为一个游戏果酱的一部分。\n后来我们三个项目工作的继续，直到我们给了它目前的形式。");
		explanation.Add (SystemLanguage.ChineseSimplified, "游戏的初始概念在72小时内发展成为一个游戏果酱的一部分。\n后来我们三个项目工作的继续，直到我们给了它目前的形式。");
		explanation.Add (SystemLanguage.ChineseTraditional, "遊戲的初始概念在72小時內發展成為一個遊戲果醬的一部分。\n後來我們三個項目工作的繼續，直到我們給了它目前的形式。");
		explanation.Add (SystemLanguage.Italian, "L'idea principale del gioco è stata sviluppata in 72 ore come parte di una game jam.\nIn seguito, tre di noi hanno continuato a lavorare al progetto fino ad ottenere il risultato attuale.");
		explanation.Add (SystemLanguage.Russian, "Первоначальная идея игры была разработана за 72 часа в рамках игры. \nПозже трое из нас продолжили работу над проектом, пока мы не представили его в нынешнем виде.");
		explanation.Add (SystemLanguage.Korean, "게임의 초기 아이디어는 게임 잼의 일부로 72 시간 만에 개발되었습니다. 나중에 우리 중 3 명은 지금까지이 프로젝트에 대한 작업을 계속하고 있습니다.");

		// Starts the second group of role labels. It uses the ten-language set, unlike role_4 and
		// role_5 just above.
		role_6.Add (SystemLanguage.English, "Programmer");
		role_6.Add (SystemLanguage.Spanish, "Programador");
		role_6.Add (SystemLanguage.Portuguese, "Programador");
		role_6.Add (SystemLanguage.Japanese, "プログラマー");
		role_6.Add (SystemLanguage.Chinese, "程序员");
		role_6.Add (SystemLanguage.ChineseSimplified, "程序员");
		role_6.Add (SystemLanguage.ChineseTraditional, "程序員");
		role_6.Add (SystemLanguage.Italian, "Programmatore");
		role_6.Add (SystemLanguage.Russian, "Программист");
		role_6.Add (SystemLanguage.Korean, "개발자");

		role_7.Add (SystemLanguage.English, "Music and sound provider");
		role_7.Add (SystemLanguage.Spanish, "Proveedor de música y sonido");
		role_7.Add (SystemLanguage.Portuguese, "Música e provedor de som");
		role_7.Add (SystemLanguage.Japanese, "音楽とサウンドプロバイダ");
		role_7.Add (SystemLanguage.Chinese, "音乐和声音提供商");
		role_7.Add (SystemLanguage.ChineseSimplified, "音乐和声音提供商");
		role_7.Add (SystemLanguage.ChineseTraditional, "音樂和聲音提供商");
		role_7.Add (SystemLanguage.Italian, "Provider di musica e audio");
		role_7.Add (SystemLanguage.Russian, "Музыкальный и звуковой провайдер");
		role_7.Add (SystemLanguage.Korean, "음악 및 사운드 공급자");

		role_8.Add (SystemLanguage.English, "Sound and effects assistant");
		role_8.Add (SystemLanguage.Spanish, "Asistente de sonido y efectos");
		role_8.Add (SystemLanguage.Portuguese, "Efeitos sonoros assistente");
		role_8.Add (SystemLanguage.Japanese, "サウンドとエフェクトのアシスタント");
		role_8.Add (SystemLanguage.Chinese, "声效助手");
		role_8.Add (SystemLanguage.ChineseSimplified, "声效助手");
		role_8.Add (SystemLanguage.ChineseTraditional, "聲效助手");
		role_8.Add (SystemLanguage.Italian, "Assistente audio ed effetti");
		role_8.Add (SystemLanguage.Russian, "Помощник по использованию звука и эффектов");
		role_8.Add (SystemLanguage.Korean, "음향 및 효과 조수");

		role_9.Add (SystemLanguage.English, "Brainstorming");
		role_9.Add (SystemLanguage.Spanish, "Brainstorming");
		role_9.Add (SystemLanguage.Portuguese, "Brainstorming");
		role_9.Add (SystemLanguage.Japanese, "ブレインストーミング");
		role_9.Add (SystemLanguage.Chinese, "头脑风暴");
		role_9.Add (SystemLanguage.ChineseSimplified, "头脑风暴");
		role_9.Add (SystemLanguage.ChineseTraditional, "頭腦風暴");
		role_9.Add (SystemLanguage.Italian, "Brain storming");
		role_9.Add (SystemLanguage.Russian, "мозговая атака");
		role_9.Add (SystemLanguage.Korean, "브레인 스토밍");

		// Ten-language table, filled here between role_9 and role_10 rather than in its
		// declaration position; lookups do not depend on that position.
		translations.Add (SystemLanguage.English, "Translations");
		translations.Add (SystemLanguage.Spanish, "Traducciones");
		translations.Add (SystemLanguage.Portuguese, "Traduções");
		translations.Add (SystemLanguage.Japanese, "翻訳");
		translations.Add (SystemLanguage.Chinese, "翻译");
		translations.Add (SystemLanguage.ChineseSimplified, "翻译");
		translations.Add (SystemLanguage.ChineseTraditional, "翻譯");
		translations.Add (SystemLanguage.Italian, "Traduzioni");
		translations.Add (SystemLanguage.Russian, "Переводы");
		translations.Add (SystemLanguage.Korean, "번역");

		// role_10 to role_18 each hold one language name translated into ten languages. For
		// example, the Italian key of role_10 holds the Italian word for Portuguese.
		role_10.Add (SystemLanguage.English, "Portuguese");
		role_10.Add (SystemLanguage.Spanish, "Portugués");
		role_10.Add (SystemLanguage.Portuguese, "Português");
		role_10.Add (SystemLanguage.Japanese, "ポルトガル");
		role_10.Add (SystemLanguage.Chinese, "葡萄牙语");
		role_10.Add (SystemLanguage.ChineseSimplified, "葡萄牙语");
		role_10.Add (SystemLanguage.ChineseTraditional, "葡萄牙語");
		role_10.Add (SystemLanguage.Italian, "Portoghese");
		role_10.Add (SystemLanguage.Russian, "португальский");
		role_10.Add (SystemLanguage.Korean, "포르투갈 인");

		role_11.Add (SystemLanguage.English, "Italian");
		role_11.Add (SystemLanguage.Spanish, "Italiano");
		role_11.Add (SystemLanguage.Portuguese, "Italiano");
		role_11.Add (SystemLanguage.Japanese, "イタリアの");
		role_11.Add (SystemLanguage.Chinese, "意大利");
		role_11.Add (SystemLanguage.ChineseSimplified, "意大利");
		role_11.Add (SystemLanguage.ChineseTraditional, "意大利");
		role_11.Add (SystemLanguage.Italian, "Italiano");
		role_11.Add (SystemLanguage.Russian, "итальянский");
		role_11.Add (SystemLanguage.Korean, "이탈리아 사람");

		role_12.Add (SystemLanguage.English, "French");
		role_12.Add (SystemLanguage.Spanish, "Francés");
		role_12.Add (SystemLanguage.Portuguese, "Francês");
		role_12.Add (SystemLanguage.Japanese, "フランス語");
		role_12.Add (SystemLanguage.Chinese, "法国");
		role_12.Add (SystemLanguage.ChineseSimplified, "法国");
		role_12.Add (SystemLanguage.ChineseTraditional, "法國");
		role_12.Add (SystemLanguage.Italian, "Francese");
		role_12.Add (SystemLanguage.Russian, "Французский");
		role_12.Add (SystemLanguage.Korean, "프랑스 국민");

		// Adds French and German keys on top of the ten-language set, making role_13 the only
		// language-name table with twelve entries.
		role_13.Add (SystemLanguage.English, "English");
		role_13.Add (SystemLanguage.Spanish, "Inglés");
		role_13.Add (SystemLanguage.Portuguese, "Inglês");
		role_13.Add (SystemLanguage.Japanese, "英語");
		role_13.Add (SystemLanguage.Chinese, "英语");
		role_13.Add (SystemLanguage.ChineseSimplified, "英语");
		role_13.Add (SystemLanguage.ChineseTraditional, "英語");
		role_13.Add (SystemLanguage.Italian, "Inglese");
		role_13.Add (SystemLanguage.French, "Anglais");
		role_13.Add (SystemLanguage.Russian, "Aнглийский");
		role_13.Add (SystemLanguage.Korean, "영어");
		role_13.Add (SystemLanguage.German, "Englisch");

		role_14.Add (SystemLanguage.English, "Chinese");
		role_14.Add (SystemLanguage.Spanish, "Chino");
		role_14.Add (SystemLanguage.Portuguese, "Chinês");
		role_14.Add (SystemLanguage.Japanese, "中国語");
		role_14.Add (SystemLanguage.Chinese, "中文");
		role_14.Add (SystemLanguage.ChineseSimplified, "中文");
		role_14.Add (SystemLanguage.ChineseTraditional, "中文");
		role_14.Add (SystemLanguage.Italian, "Cinese");
		role_14.Add (SystemLanguage.Russian, "Китайский");
		role_14.Add (SystemLanguage.Korean, "중국말");

		role_15.Add (SystemLanguage.English, "Japanese");
		role_15.Add (SystemLanguage.Spanish, "Japonés");
		role_15.Add (SystemLanguage.Portuguese, "Japonês");
		role_15.Add (SystemLanguage.Japanese, "日本語");
		role_15.Add (SystemLanguage.Chinese, "日本");
		role_15.Add (SystemLanguage.ChineseSimplified, "日本");
		role_15.Add (SystemLanguage.ChineseTraditional, "日本");
		role_15.Add (SystemLanguage.Italian, "Giapponese");
		role_15.Add (SystemLanguage.Russian, "Японский");
		role_15.Add (SystemLanguage.Korean, "일본어");

		role_16.Add (SystemLanguage.English, "Russian");
		role_16.Add (SystemLanguage.Spanish, "Ruso");
		role_16.Add (SystemLanguage.Portuguese, "Russo");
		role_16.Add (SystemLanguage.Japanese, "ロシア");
		role_16.Add (SystemLanguage.Chinese, "俄语");
		role_16.Add (SystemLanguage.ChineseSimplified, "俄语");
		role_16.Add (SystemLanguage.ChineseTraditional, "俄語");
		role_16.Add (SystemLanguage.Italian, "Russo");
		role_16.Add (SystemLanguage.Russian, "русский");
		role_16.Add (SystemLanguage.Korean, "러시아인");

		role_17.Add (SystemLanguage.English, "Korean");
		role_17.Add (SystemLanguage.Spanish, "Coreano");
		role_17.Add (SystemLanguage.Portuguese, "Coreano");
		role_17.Add (SystemLanguage.Japanese, "韓国語");
		role_17.Add (SystemLanguage.Chinese, "朝鲜的");
		role_17.Add (SystemLanguage.ChineseSimplified, "朝鲜的");
		role_17.Add (SystemLanguage.ChineseTraditional, "朝鮮的");
		role_17.Add (SystemLanguage.Italian, "Coreano");
		role_17.Add (SystemLanguage.Russian, "Корейский");
		role_17.Add (SystemLanguage.Korean, "한국어");

		role_18.Add (SystemLanguage.English, "German");
		role_18.Add (SystemLanguage.Spanish, "Alemán");
		role_18.Add (SystemLanguage.Portuguese, "Alemão");
		role_18.Add (SystemLanguage.Japanese, "ドイツ人");
		role_18.Add (SystemLanguage.Chinese, "德语");
		role_18.Add (SystemLanguage.ChineseSimplified, "德语");
		role_18.Add (SystemLanguage.ChineseTraditional, "德語");
		role_18.Add (SystemLanguage.Italian, "Tedesco");
		role_18.Add (SystemLanguage.Russian, "Немецкий");
		role_18.Add (SystemLanguage.Korean, "독일 사람");

		// Several entries share the same text. That is harmless, because uniqueness is required
		// only for keys, not for values.
		web.Add (SystemLanguage.English, "Web");
		web.Add (SystemLanguage.Spanish, "Web");
		web.Add (SystemLanguage.Portuguese, "Web");
		web.Add (SystemLanguage.Japanese, "ウェブ");
		web.Add (SystemLanguage.Chinese, "卷筒纸");
		web.Add (SystemLanguage.ChineseSimplified, "卷筒纸");
		web.Add (SystemLanguage.ChineseTraditional, "捲筒紙");
		web.Add (SystemLanguage.Italian, "Web");
		web.Add (SystemLanguage.Russian, "сеть");
		web.Add (SystemLanguage.Korean, "웹");

		// The first of fifteen tutorial blocks, each filled with the same ten keys. A missing
		// English line in any of them would make the matching Tutorial_N property throw on
		// unlisted languages.
		tutorial_1.Add (SystemLanguage.English, "It has not been that long, has it?");
		tutorial_1.Add (SystemLanguage.Spanish, "No ha pasado tanto tiempo, ¿verdad?");
		tutorial_1.Add (SystemLanguage.Portuguese, "Não passou tanto tempo,verdade?");
		tutorial_1.Add (SystemLanguage.Japanese, "それほど長くはありませんか、ね？");
		tutorial_1.Add (SystemLanguage.Chinese, "没有过去很多时间，对不对？");
		tutorial_1.Add (SystemLanguage.ChineseSimplified, "没有过去很多时间，对不对？");
		tutorial_1.Add (SystemLanguage.ChineseTraditional, "沒有過去很多時間，對不對？");
		tutorial_1.Add (SystemLanguage.Italian, "Non è passato molto tempo, vero?");
		tutorial_1.Add (SystemLanguage.Russian, "Это было не так долго, не так ли?");
		tutorial_1.Add (SystemLanguage.Korean, "오래 있지 않았던가?");

		tutorial_2.Add (SystemLanguage.English, "That feeling... do you remember?");
		tutorial_2.Add (SystemLanguage.Spanish, "Esa sensación... ¿la recuerdas?");
		tutorial_2.Add (SystemLanguage.Portuguese, "Essa sensação... lembra?");
		tutorial_2.Add (SystemLanguage.Japanese, "その気持ち...覚えていますか？");
		tutorial_2.Add (SystemLanguage.Chinese, "这感觉...你还记得吗？");
		tutorial_2.Add (SystemLanguage.ChineseSimplified, "这感觉...你还记得吗？");
		tutorial_2.Add (SystemLanguage.ChineseTraditional, "這感覺...你還記得嗎？");
		tutorial_2.Add (SystemLanguage.Italian, "Quella sensazione... te la ricordi?");
		tutorial_2.Add (SystemLanguage.Russian, "Это чувство ... ты помнишь?");
		tutorial_2.Add (SystemLanguage.Korean, "그 느낌 ... 기억 나니?");

		tutorial_3.Add (SystemLanguage.English, "You don’t? Well, it doesn't matter.");
		tutorial_3.Add (SystemLanguage.Spanish, "¿No? Bueno, no importa.");
		tutorial_3.Add (SystemLanguage.Portuguese, "Não? bom, não importa.");
		tutorial_3.Add (SystemLanguage.Japanese, "あなたはそうしない？ まあ、それは問題ではありません。");
		tutorial_3.Add (SystemLanguage.Chinese, "没有？那好吧，算了。");
		tutorial_3.Add (SystemLanguage.ChineseSimplified, "没有？那好吧，算了。");
		tutorial_3.Add (SystemLanguage.ChineseTraditional, "沒有？那好吧，算了。");
		tutorial_3.Add (SystemLanguage.Italian, "No? Beh, non fa niente.");
		tutorial_3.Add (SystemLanguage.Russian, "не? Ну, это не имеет значения.");
		tutorial_3.Add (SystemLanguage.Korean, "너 안 그래? 음, 그건 중요하지 않습니다.");

		tutorial_4.Add (SystemLanguage.English, "Let's see how it was… Touch the screen to jump.");
		tutorial_4.Add (SystemLanguage.Spanish, "Veamos cómo era... toca la pantalla para saltar.");
		tutorial_4.Add (SystemLanguage.Portuguese, "Vamos ver como era...toca a tela para pular");
		tutorial_4.Add (SystemLanguage.Japanese, "それはどのように行われていますか...画面をタッチしてジャンプします。");
		tutorial_4.Add (SystemLanguage.Chinese, "我们回忆一下...点击屏幕将跳过");
		tutorial_4.Add (SystemLanguage.ChineseSimplified, "我们回忆一下...点击屏幕将跳过");
		tutorial_4.Add (SystemLanguage.ChineseTraditional, "我們回憶一下...點擊屏幕將跳過");
		tutorial_4.Add (SystemLanguage.Italian, "Vediamo com’era... tocca lo schermo per saltare.");
		tutorial_4.Add (SystemLanguage.Russian, "Посмотрим, как это было ... Коснитесь экрана, чтобы прыгать.");
		tutorial_4.Add (SystemLanguage.Korean, "어땠는지 보자 ... 화면을 터치하여 점프.");

		tutorial_5.Add (SystemLanguage.English, "Pick up those five stars.");
		tutorial_5.Add (SystemLanguage.Spanish, "Recoge esas cinco estrellas.");
		tutorial_5.Add (SystemLanguage.Portuguese, "Pega essas cinco estrelas");
		tutorial_5.Add (SystemLanguage.Japanese, "それらの5つの星を拾いなさい。");
		tutorial_5.Add (SystemLanguage.Chinese, "收集那五颗星。");
		tutorial_5.Add (SystemLanguage.ChineseSimplified, "收集那五颗星。");
		tutorial_5.Add (SystemLanguage.ChineseTraditional, "收集那五顆星。");
		tutorial_5.Add (SystemLanguage.Italian, "Prendi quelle cinque stelle.");
		tutorial_5.Add (SystemLanguage.Russian, "Возьмите эти пять звезд.");
		tutorial_5.Add (SystemLanguage.Korean, "그 5 개의 별을 집어들.");

		tutorial_6.Add (SystemLanguage.English, "Nice work!");
		tutorial_6.Add (SystemLanguage.Spanish, "¡Muy bien!");
		tutorial_6.Add (SystemLanguage.Portuguese, "Muito bem!");
		tutorial_6.Add (SystemLanguage.Japanese, "とても良い！");
		tutorial_6.Add (SystemLanguage.Chinese, "非常好！");
		tutorial_6.Add (SystemLanguage.ChineseSimplified, "非常好！");
		tutorial_6.Add (SystemLanguage.ChineseTraditional, "非常好！");
		tutorial_6.Add (SystemLanguage.Italian, "Benissimo!");
		tutorial_6.Add (SystemLanguage.Russian, "Хорошая работа");
		tutorial_6.Add (SystemLanguage.Korean, "잘 하셨어요!");

		tutorial_7.Add (SystemLanguage.English, "Remember that you have three dashes.");
		tutorial_7.Add (SystemLanguage.Spanish, "Recuerda que puedes saltar hasta tres veces.");
		tutorial_7.Add (SystemLanguage.Portuguese, "Lembre-se que você pode pular até tres vezes.");
		tutorial_7.Add (SystemLanguage.Japanese, "3回のジャンプがあることを忘れないでください。");
		tutorial_7.Add (SystemLanguage.Chinese, "记住，你可以最多跳三次。");
		tutorial_7.Add (SystemLanguage.ChineseSimplified, "记住，你可以最多跳三次。");
		tutorial_7.Add (SystemLanguage.ChineseTraditional, "記住，你可以最多跳三次。");
		tutorial_7.Add (SystemLanguage.Italian, "Ricorda che puoi saltare fino a tre volte.");
		tutorial_7.Add (SystemLanguage.Russian, "Помните, что у вас три прыжка.");
		tutorial_7.Add (SystemLanguage.Korean, "당신은 세 번의 점프가 있음을 기억하십시오.");

		// Some translations of this line differ in scope from the English one. The getter returns
		// whichever entry matches the device language, so each language's wording stands on its
		// own.
		tutorial_8.Add (SystemLanguage.English, "You’ll recover one jump for each star you collect and each time you land.");
		tutorial_8.Add (SystemLanguage.Spanish, "Recuperarás un salto por cada estrella que recojas y cada vez que aterrices.");
		tutorial_8.Add (SystemLanguage.Portuguese, "Você vai se recuperar um salto para cada estrela que você coletar e também pousando.");
		tutorial_8.Add (SystemLanguage.Japanese, "あなたが収集する星ごとに1つのジャンプを回復します。");
		tutorial_8.Add (SystemLanguage.Chinese, "你每收集一颗星就能恢复一次跳。");
		tutorial_8.Add (SystemLanguage.ChineseSimplified, "你每收集一颗星就能恢复一次跳。");
		tutorial_8.Add (SystemLanguage.ChineseTraditional, "你每收集一顆星就能恢復一次跳。");
		tutorial_8.Add (SystemLanguage.Italian, "Recupererai un salto per ogni stella che raccoglie oppure quando atterri.");
		tutorial_8.Add (SystemLanguage.Russian, "Вы восстановите один прыжок для каждой звезды, которую вы соберете, а также посадку.");
		tutorial_8.Add (SystemLanguage.Korean, "당신은 수집하고 착륙하는 각 별에 대해 하나의 점프를 회복합니다.");

		tutorial_9.Add (SystemLanguage.English, "Whenever your cloak is red you can dash.");
		tutorial_9.Add (SystemLanguage.Spanish, "Siempre que tu capa esté roja podrás saltar.");
		tutorial_9.Add (SystemLanguage.Portuguese, "Sempre que seu casaco esteja vermelho você podera pular.");
		tutorial_9.Add (SystemLanguage.Japanese, "あなたの外套が赤いときはいつでもジャンプすることができます。");
		tutorial_9.Add (SystemLanguage.Chinese, "每当你的披风是红色的，你可以跳");
		tutorial_9.Add (SystemLanguage.ChineseSimplified, "每当你的披风是红色的，你可以跳");
		tutorial_9.Add (SystemLanguage.ChineseTraditional, "每當你的披風是紅色的，你可以跳");
		tutorial_9.Add (SystemLanguage.Italian, "Puoi saltare quando il tuo mantello è rosso.");
		tutorial_9.Add (SystemLanguage.Russian, "Всякий раз, когда ваш плащ красный, вы можете прыгать.");
		tutorial_9.Add (SystemLanguage.Korean, "망토가 빨간색일 때마다 점프할 수 있습니다.");

		tutorial_10.Add (SystemLanguage.English, "You can throw the stars by clicking on your enemies.");
		tutorial_10.Add (SystemLanguage.Spanish, "Puedes lanzar las estrellas pulsando sobre tus enemigos.");
		tutorial_10.Add (SystemLanguage.Portuguese, "Você pode lançá as estrelas clicando em seus inimigos.");
		tutorial_10.Add (SystemLanguage.Japanese, "あなたは敵をクリックして星を投げることができます。");
		tutorial_10.Add (SystemLanguage.Chinese, "你可以发射通过点击你的敌人。");
		tutorial_10.Add (SystemLanguage.ChineseSimplified, "你可以发射通过点击你的敌人。");
		tutorial_10.Add (SystemLanguage.ChineseTraditional, "你可以發射通過點擊你的敵人。");
		tutorial_10.Add (SystemLanguage.Italian, "Puoi lanciare le stelle premendo sui tuoi nemici.");
		tutorial_10.Add (SystemLanguage.Russian, "Вы можете бросать звезды, нажимая на своих врагов.");
		tutorial_10.Add (SystemLanguage.Korean, "적을 클릭하면 별을 던질 수 있습니다.");

		tutorial_11.Add (SystemLanguage.English, "Get rid of the murkies. Fast!");
		tutorial_11.Add (SystemLanguage.Spanish, "Deshazte de los oscuros ¡Rápido!");
		tutorial_11.Add (SystemLanguage.Portuguese, "Livre-se dos escuros. Rápido! ");
		tutorial_11.Add (SystemLanguage.Japanese, "ムルキーを取り除く。 速い！");
		tutorial_11.Add (SystemLanguage.Chinese, "摆脱黑暗。快！");
		tutorial_11.Add (SystemLanguage.ChineseSimplified, "摆脱黑暗。快！");
		tutorial_11.Add (SystemLanguage.ChineseTraditional, "擺脫黑暗。快！");
		tutorial_11.Add (SystemLanguage.Italian, "Sbarazzati degli Scuri. In fretta!");
		tutorial_11.Add (SystemLanguage.Russian, "Избавься от врагов. Быстро!");
		tutorial_11.Add (SystemLanguage.Korean, "적들을 제거하십시오. 빠른!");

		tutorial_12.Add (SystemLanguage.English, "I see you remember the basics. It's easy, right?");
		tutorial_12.Add (SystemLanguage.Spanish, "Veo que recuerdas lo básico. Fácil ¿no?");
		tutorial_12.Add (SystemLanguage.Portuguese, "Vejo que você se lembra do básico. Fácil né?");
		tutorial_12.Add (SystemLanguage.Japanese, "私はあなたが基本を覚えているのを見ます。簡単ですね。");
		tutorial_12.Add (SystemLanguage.Chinese, "我看你还记得的基本知识。很简单，不是吗?");
		tutorial_12.Add (SystemLanguage.ChineseSimplified, "我看你还记得的基本知识。很简单，不是吗?");
		tutorial_12.Add (SystemLanguage.ChineseTraditional, "我看你還記得的基本知識。很簡單，不是嗎?");
		tutorial_12.Add (SystemLanguage.Italian, "Vedo che ti ricordi delle basi. Facile, no?");
		tutorial_12.Add (SystemLanguage.Russian, "Я вижу, вы помните основы. Это легко, не так ли?");
		tutorial_12.Add (SystemLanguage.Korean, "나는 당신이 기본을 기억하는 것을 본다. 쉽지, 그렇지?");

		tutorial_13.Add (SystemLanguage.English, "Without the Moon Darkness would reign.");
		tutorial_13.Add (SystemLanguage.Spanish, "Sin la Luna reinaría la Oscuridad.");
		tutorial_13.Add (SystemLanguage.Portuguese, "Sem a lua vai governar o escuro.");
		tutorial_13.Add (SystemLanguage.Japanese, "月がなければ、暗闇が広がります。");
		tutorial_13.Add (SystemLanguage.Chinese, "没有月亮将统治黑暗。");
		tutorial_13.Add (SystemLanguage.ChineseSimplified, "没有月亮将统治黑暗。");
		tutorial_13.Add (SystemLanguage.ChineseTraditional, "沒有月亮將統治黑暗。");
		tutorial_13.Add (SystemLanguage.Italian, "Senza la Luna regnerà l'Oscurità.");
		tutorial_13.Add (SystemLanguage.Russian, "Без Луны царила Тьма.");
		tutorial_13.Add (SystemLanguage.Korean, "달이 없으면 어둠이 지배 할 것입니다.");

		tutorial_14.Add (SystemLanguage.English, "Avoid them from reaching the Moon!");
		tutorial_14.Add (SystemLanguage.Spanish, "¡Evita que se acerquen a ella!");
		tutorial_14.Add (SystemLanguage.Portuguese, "Evita que se aproximem dela!");
		tutorial_14.Add (SystemLanguage.Japanese, "彼らが月に来るのを避けてください！");
		tutorial_14.Add (SystemLanguage.Chinese, "防止接近她！");
		tutorial_14.Add (SystemLanguage.ChineseSimplified, "防止接近她！");
		tutorial_14.Add (SystemLanguage.ChineseTraditional, "防止接近她！");
		tutorial_14.Add (SystemLanguage.Italian, "Evita che si avvicinino a lei!");
		tutorial_14.Add (SystemLanguage.Russian, "Не дай им добраться до Луны!");
		tutorial_14.Add (SystemLanguage.Korean, "그들이 달에 닿지 못하게 하십시오!");
		// Follows the tutorial_14 block with no separating blank line. It is still a separate
		// table, filled by its own Add calls.
		tutorial_15.Add (SystemLanguage.English, "Good luck, kid.");
		tutorial_15.Add (SystemLanguage.Spanish, "Buena suerte, pequeño.");
		tutorial_15.Add (SystemLanguage.Portuguese, "Boa sorte pequeno.");
		tutorial_15.Add (SystemLanguage.Japanese, "頑張って、子供。");
		tutorial_15.Add (SystemLanguage.Chinese, "祝你好运，孩子。");
		tutorial_15.Add (SystemLanguage.ChineseSimplified, "祝你好运，孩子。");
		tutorial_15.Add (SystemLanguage.ChineseTraditional, "祝你好運，孩子。");
		tutorial_15.Add (SystemLanguage.Italian, "Buona fortuna, piccolo.");
		tutorial_15.Add (SystemLanguage.Russian, "Удачи, мальчик.");
		tutorial_15.Add (SystemLanguage.Korean, "행운을 빈다, 꼬마 야.");

		share.Add (SystemLanguage.English, "Share");
		share.Add (SystemLanguage.Spanish, "Compartir");
		share.Add (SystemLanguage.Portuguese, "Dividir");
		share.Add (SystemLanguage.Japanese, "シェア");
		share.Add (SystemLanguage.Chinese, "分享");
		share.Add (SystemLanguage.ChineseSimplified, "分享");
		share.Add (SystemLanguage.ChineseTraditional, "分享");
		share.Add (SystemLanguage.Italian, "Condividi");
		share.Add (SystemLanguage.Russian, "Поделиться");
		share.Add (SystemLanguage.Korean, "몫");

		// Every entry ends with the same trailing text. Editing that text means changing all ten
		// lines, because no shared constant is used.
		shareMessage.Add (SystemLanguage.English, "Look my score on MoonKid! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Spanish, "¡Mira mi puntuación en MoonKid! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Portuguese, "Olha a minha pontuação em Moonkid! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Japanese, "MoonKid で私のスコアを見て! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Chinese, "看看我MoonKid的分数！ https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.ChineseSimplified, "看看我MoonKid的分数！ https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.ChineseTraditional, "看看我MoonKid的分數！ https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Italian, "Dai un’occhiata al mio punteggio di MoonKid! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Russian, "Посмотрите мой результат на MoonKid! https://goo.gl/UpbQm3");
		shareMessage.Add (SystemLanguage.Korean, "MoonKid에서 내 점수 좀 봐! https://goo.gl/UpbQm3");

		// The prompt paired with ButtonNotAds and ButtonBuyAds. All three tables carry the same
		// ten keys, so the prompt and its buttons appear in one language together.
		messageBuyAds.Add (SystemLanguage.English, "Do you like MoonKid? Help us continue developing games and get advertisements removed.");
		messageBuyAds.Add (SystemLanguage.Spanish, "¿Te gusta MoonKid? Ayúdanos a seguir desarrollando juegos y quita de paso la publicidad.");
		messageBuyAds.Add (SystemLanguage.Portuguese, "Você gosta de  MoonKid? Ajude-nos a continuar a desenvolver jogos e aproveita para remover a  publicidade.");
		messageBuyAds.Add (SystemLanguage.Japanese, "あなたは MoonKid が好きですか？私たちがゲーム開発を続けるのを助けてください、広告を削除することもできます。");
		messageBuyAds.Add (SystemLanguage.Chinese, "你喜欢MoonKid吗？帮助我们继续开发更多的游戏和步骤去除广告。");
		messageBuyAds.Add (SystemLanguage.ChineseSimplified, "你喜欢MoonKid吗？帮助我们继续开发更多的游戏和步骤去除广告。");
		messageBuyAds.Add (SystemLanguage.ChineseTraditional, "你喜歡MoonKid嗎？幫助我們繼續開發更多的遊戲和步驟去除廣告。");
		messageBuyAds.Add (SystemLanguage.Italian, "Ti piace MoonKid? Aiutaci a continuare a creare giochi ea, allo stesso tempo, togli la pubblicità.");
		messageBuyAds.Add (SystemLanguage.Russian, "Вам нравится MoonKid? Помогите нам продолжить разработку игр, и вы также можете удалить рекламу.");
		messageBuyAds.Add (SystemLanguage.Korean, "문 키드 좋아하니? 게임 개발을 계속하도록 도와주세요. 광고도 삭제할 수 있습니다.");

		buttonNotAds.Add (SystemLanguage.English, "No now");
		buttonNotAds.Add (SystemLanguage.Spanish, "Ahora no");
		buttonNotAds.Add (SystemLanguage.Portuguese, "Agora não");
		buttonNotAds.Add (SystemLanguage.Japanese, "今はやめろ");
		buttonNotAds.Add (SystemLanguage.Chinese, " 现在不");
		buttonNotAds.Add (SystemLanguage.ChineseSimplified, " 现在不");
		buttonNotAds.Add (SystemLanguage.ChineseTraditional, " 現在不");
		buttonNotAds.Add (SystemLanguage.Italian, "Ora no");
		buttonNotAds.Add (SystemLanguage.Russian, "Не сейчас");
		buttonNotAds.Add (SystemLanguage.Korean, "지금은 안된다.");

		buttonBuyAds.Add (SystemLanguage.English, "Remove advertisements");
		buttonBuyAds.Add (SystemLanguage.Spanish, "Quitar publicidad");
		buttonBuyAds.Add (SystemLanguage.Portuguese, "Tirar propaganda");
		buttonBuyAds.Add (SystemLanguage.Japanese, "広告を削除する");
		buttonBuyAds.Add (SystemLanguage.Chinese, "删除广告");
		buttonBuyAds.Add (SystemLanguage.ChineseSimplified, "删除广告");
		buttonBuyAds.Add (SystemLanguage.ChineseTraditional, "刪除廣告");
		buttonBuyAds.Add (SystemLanguage.Italian, "Togli la pubblicità");
		buttonBuyAds.Add (SystemLanguage.Russian, "Удалить рекламу");
		buttonBuyAds.Add (SystemLanguage.Korean, "광고 제거");

		// German is listed here in addition to the ten common languages, giving this table eleven
		// keys.
		buttonTutorial.Add (SystemLanguage.English, "Tutorial");
		buttonTutorial.Add (SystemLanguage.Spanish, "Tutorial");
		buttonTutorial.Add (SystemLanguage.Portuguese, "Tutorial");
		buttonTutorial.Add (SystemLanguage.Japanese, "チュートリアル");
		buttonTutorial.Add (SystemLanguage.Chinese, " 教程");
		buttonTutorial.Add (SystemLanguage.ChineseSimplified, " 教程");
		buttonTutorial.Add (SystemLanguage.ChineseTraditional, " 教程");
		buttonTutorial.Add (SystemLanguage.Italian, "Tutorial");
		buttonTutorial.Add (SystemLanguage.Russian, "инструкции");
		buttonTutorial.Add (SystemLanguage.Korean, "자습서");
		buttonTutorial.Add (SystemLanguage.German, "Tutorial");

		// The last table Awake fills. A duplicate-key exception anywhere earlier in Awake leaves
		// it empty, and QuestionTutorial then throws. Within this block German is added before
		// Korean, which has no effect on lookups.
		questionTutorial.Add (SystemLanguage.English, "You will lose the progress of this game. Are you sure?");
		questionTutorial.Add (SystemLanguage.Spanish, "Perderás el progreso de esta partida. ¿Estás seguro?");
		questionTutorial.Add (SystemLanguage.Portuguese, "Você vai perder o progresso da partida. Tem certeza?");
		questionTutorial.Add (SystemLanguage.Japanese, "あなたはこのゲームの進歩を失います。本気ですか？");
		questionTutorial.Add (SystemLanguage.Chinese, "你会将失去这个游戏的进展。你确定吗？");
		questionTutorial.Add (SystemLanguage.ChineseSimplified, "你会将失去这个游戏的进展。你确定吗？");
		questionTutorial.Add (SystemLanguage.ChineseTraditional, "你會將失去這個遊戲的進展。你確定嗎？");
		questionTutorial.Add (SystemLanguage.Italian, "Perderai i progressi di questa partita. Sei sicuro?");
		questionTutorial.Add (SystemLanguage.Russian, "Вы потеряете ход этой игры. Вы уверены?");
		questionTutorial.Add (SystemLanguage.German, "Du wirst den Fortschritt dieses Spiels verlieren. Bist du sicher?");
		questionTutorial.Add (SystemLanguage.Korean, "이 게임의 진전을 잃게됩니다. 확실합니까?");
	}
}
