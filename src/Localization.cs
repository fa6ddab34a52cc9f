/*
 * Maps a fixed set of text keys to English strings, then replaces them with Russian ones when the
 * device language read in OnEnable is Russian.
 */
using UnityEngine;

public class Localization : MonoBehaviour {

	private string result;
	SystemLanguage sysLang;

	public static Localization instance{ get; private set;}
	public void OnEnable () {
		instance = this;
		sysLang = Application.systemLanguage;
	}

	void Start(){
	}

	/// <summary>
	/// The English branch always runs first, so a key present in both switches ends with its
	/// Russian text, while a key missing from the Russian switch would keep its English string. For
	/// example, "tap" on a Russian device is first given the English string, which is then
	/// overwritten.
	/// </summary>
	public string getText(string text){

		switch (text) {
		case "score":
			result = "Score";
			break;
		case "best":
			result = "Best";
			break;
		case "tap":
			result = "Tap screen and hold to fly up. \n\nRelease to fly down.";
			break;
		case "radius":
			result = "\nUse bigger touch radius\nto fly up faster.";
			break;
		case "3d":
			result = "\nPress a little deeper\nto fly up faster.";
			break;
		case "rateit":
			result = "If you like this game,\nplease rate it!";
			break;
		case "yes":
			result = "Yes";
			break;
		case "later":
			result = "Later";
			break;
		case "never":
			result = "Never";
			break;
		default:
			break;
		}

		// Every other system language gets the English strings.
		if (sysLang == SystemLanguage.Russian) {
			switch (text) {
			case "score":
				result = "Очки";
				break;
			case "best":
				result = "Рекорд";
				break;
			case "tap":
				result = "Нажмите на экран и держите,\nчтобы лететь вверх. \n\nОтпустите, чтобы лететь вниз.";
				break;
			case "radius":
				result = "\n\nЖмите всей подушечкой пальца,\nчтобы взлететь быстрее.";
				break;
			case "3d":
				result = "\n\nЖмите немного сильнее,\nчтобы взлететь быстрее.";
				break;
			case "rateit":
				result = "Если Вам понарвилась игра,\nоцените ее пожалуйста!";
				break;
			case "yes":
				result = "Да";
				break;
			case "later":
				result = "Позже";
				break;
			case "never":
				result = "Нет";
				break;
			default:
				break;
			}
		}

		return result;
	}
}
