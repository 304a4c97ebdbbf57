/*
 * Chooses the interface text once at startup from Application.systemLanguage. English and French
 * tables are written in code, twenty other languages are read from XML text assets, and any other
 * system language falls back to English. Whichever path runs, the result ends up in the static
 * common_language array that get_string indexes, so callers must use get_string only after this
 * object's Awake has run. Every table holds size entries and all languages share the same index
 * order, so an index such as 12 names the same label in each language. A single instance, guarded
 * by exist, is kept alive across scenes.
 */
using UnityEngine;
using System.Xml;

public class LanguageScript : MonoBehaviour 
{
	/// <summary>
	/// Per-language tables held in static fields; Define_english and Define_french fill
	/// interface_en and interface_fr, while common_language is the array get_string actually reads.
	/// </summary>
	public static string[] interface_en;
	public static string[] interface_fr;
	public static string[] interface_ar;
	public static string[] interface_chS;
	public static string[] interface_chT;
	public static string[] interface_da;
	public static string[] interface_du;
	public static string[] interface_ge;
	public static string[] interface_he;
	public static string[] interface_hi;
	public static string[] interface_in;
	public static string[] interface_it;
	public static string[] interface_ja;
	public static string[] interface_ko;
	public static string[] interface_po;
	public static string[] interface_ru;
	public static string[] interface_sp;
	public static string[] interface_sw;
	public static string[] interface_tu;
	public static string[] common_language;

	/// <summary>
	/// XML translation assets assigned in the Inspector; Define_Others picks one by system language
	/// name, and each must list its string elements in the same order as the English table.
	/// </summary>
	public TextAsset ar_xml;
	public TextAsset chS_xml;
	public TextAsset chT_xml;
	public TextAsset da_xml;
	public TextAsset nl_xml;
	public TextAsset de_xml;
	public TextAsset iw_xml;
	public TextAsset hi_xml;
	public TextAsset Id_xml;
	public TextAsset it_xml;
	public TextAsset ja_xml;
	public TextAsset ko_xml;
	public TextAsset po_xml;
	public TextAsset ru_xml;
	public TextAsset sp_xml;
	public TextAsset sv_xml;
	public TextAsset tu_xml;
	public TextAsset fi_xml;
	public TextAsset no_xml;
	public TextAsset pt_xml;

	/// <summary>
	/// Holds the SystemLanguage enum name, e.g. "French", and Define_Others reads it again to pick
	/// the XML asset.
	/// </summary>
	static string language = string.Empty;
	static bool exist;
	/// <summary>
	/// Number of strings per language, matching indexes 0 to 112; adding a string means raising
	/// size, adding an entry to both code tables and adding an element to every XML asset.
	/// </summary>
	int size = 113;


	void Awake () 
	{
		// A duplicate created by a later scene destroys itself but still runs the rest of Awake,
		// rebuilding common_language from the same system language.
		if (!exist) 
		{
			exist = true;
			DontDestroyOnLoad(gameObject);
		}
		else 
			Destroy (gameObject);
		
		// ToString on the SystemLanguage enum yields the member name, so the comparisons below use
		// names such as "ChineseSimplified".
		language = Application.systemLanguage.ToString();

		if (language == "French") 
		{
			Define_french();
		} 
		else if (language == "Arabic" || language == "ChineseSimplified" || language == "ChineseTraditional" || language == "Danish" || language == "Dutch" || language == "German" || language == "Hebrew" || language == "Hindi" || language == "Indonesian" || language == "Italian" || language == "Japanese" || language == "Korean" || language == "Portuguese" || language == "Russian" || language == "Spanish" || language == "Swedish" || language == "Turkish" || language == "Norwegian" || language == "Finnish" || language == "Polish")
		{
			Define_Others();
		}
		else 
		{
			Define_english();
		}
	}

	// Use this for initialization
	void Start () 
	{

	}

	/// <summary>
	/// Builds a fresh array and fills every index by hand; index 0 is the diamond label and index
	/// 112 the level-up label, so get_string(112) returns "Level up" once this has run.
	/// </summary>
	public void Define_english()
	{
		interface_en = new string[size];
		interface_en[  0] = "Diamonds";
		interface_en[  1] = "Golds";
		interface_en[  2] = "Any purchases disable ads";
		interface_en[  3] = "Pile";
		interface_en[  4] = "Bag";
		interface_en[  5] = "Sack";
		interface_en[  6] = "Barrel";
		interface_en[  7] = "Cart";
		interface_en[  8] = "Mountain";
		interface_en[  9] = "Bag";
		interface_en[ 10] = "Chest";
		interface_en[ 11] = "Wardrobe";
		interface_en[ 12] = "Food";
		interface_en[ 13] = "Multiplier";
		interface_en[ 14] = "Potions";
		interface_en[ 15] = "Settings";
		interface_en[ 16] = "Music";
		interface_en[ 17] = "Sound effects";
		interface_en[ 18] = "Notifications";
		interface_en[ 19] = "Google Play";
		interface_en[ 20] = "Caught fish";
		interface_en[ 21] = "Continue";
		interface_en[ 22] = "Legendary";
		interface_en[ 23] = "Epic";
		interface_en[ 24] = "Rare";
		interface_en[ 25] = "Magic";
		interface_en[ 26] = "Common";
		interface_en[ 27] = "Shark dragon";
		interface_en[ 28] = "Octopus";
		interface_en[ 29] = "Sea horse";
		interface_en[ 30] = "Big fish";
		interface_en[ 31] = "Fish";
		interface_en[ 32] = "Sell";
		interface_en[ 33] = "Release";
		interface_en[ 34] = "Keep pushing the button to catch a fish";
		interface_en[ 35] = "Baby";
		interface_en[ 36] = "Child";
		interface_en[ 37] = "Teenager";
		interface_en[ 38] = "Young panda";
		interface_en[ 39] = "Adult";
		interface_en[ 40] = "Your panda is growing up";
		interface_en[ 41] = "Congratulations";
		interface_en[ 42] = "Games";
		interface_en[ 43] = "Fishing";
		interface_en[ 44] = "Crazy river";
		interface_en[ 45] = "Play games and earn coins";
		interface_en[ 46] = "Experience";
		interface_en[ 47] = "Increase to 1 your level";
		interface_en[ 48] = "Good night";
		interface_en[ 49] = "Wake panda at 100%";
		interface_en[ 50] = "Divine";
		interface_en[ 51] = "Everything at 100%";
		interface_en[ 52] = "Lock";
		interface_en[ 53] = "Unlock now ?";
		interface_en[ 54] = "Buy for";
		interface_en[ 55] = "Empty";
		interface_en[ 56] = "Yes";
		interface_en[ 57] = "No";
		interface_en[ 58] = "Do you want to leave Daily Panda ?";
		interface_en[ 59] = "Help us and rate Daily Panda ?";
		interface_en[ 60] = "Rate us";
		interface_en[ 61] = "Your panda is too tired to play";
		interface_en[ 62] = "Game over";
		interface_en[ 63] = "You can still save your panda !";
		interface_en[ 64] = "Score";
		interface_en[ 65] = "Best";
		interface_en[ 66] = "Play again";
		interface_en[ 67] = "Back home";
		interface_en[ 68] = "Come play with me";
		interface_en[ 69] = "Come and play Daily Panda !";
		interface_en[ 70] = "I'm hungry";
		interface_en[ 71] = "Share";
		interface_en[ 72] = "Dark blond hair";
		interface_en[ 73] = "Brown hair";
		interface_en[ 74] = "Blond hair";
		interface_en[ 75] = "Bow tie";
		interface_en[ 76] = "Pirate hat";
		interface_en[ 77] = "Limpet";
		interface_en[ 78] = "Red sweatshirt";
		interface_en[ 79] = "Black sweatshirt";
		interface_en[ 80] = "Pink dress";
		interface_en[ 81] = "White shirt";
		interface_en[ 82] = "Butterfly wings";
		interface_en[ 83] = "Pirate jacket";
		interface_en[ 84] = "Kimono";
		interface_en[ 85] = "Black pants";
		interface_en[ 86] = "Black jeans";
		interface_en[ 87] = "Pink skirt";
		interface_en[ 88] = "Cashemere";
		interface_en[ 89] = "Purple skirt";
		interface_en[ 90] = "Brown pants";
		interface_en[ 91] = "Silk";
		interface_en[ 92] = "Tennis";
		interface_en[ 93] = "Black shoes";
		interface_en[ 94] = "Slipper";
		interface_en[ 95] = "Clog";
		interface_en[ 96] = "Purple shoes";
		interface_en[ 97] = "Pirate shoes";
		interface_en[ 98] = "Silk";
		interface_en[ 99] = "Tiger";
		interface_en[100] = "White and pink";
		interface_en[101] = "Leopard";
		interface_en[102] = "White";
		interface_en[103] = "Zebra";
		interface_en[104] = "Red panda";
		interface_en[105] = "Black";
		interface_en[106] = "Pink";
		interface_en[107] = "Panda";
		interface_en[108] = "I need to sleep 1h. But today that will be a nap.";
		interface_en[109] = "Play video and earn diamonds";
		interface_en[110] = "Double coins forever";
		interface_en[111] = "Later";
		interface_en[112] = "Level up";

		// common_language refers to the same array as interface_en, not a copy, so later writes to
		// either show through both.
		common_language = interface_en;
	}

	/// <summary>
	/// Same layout as Define_english, entry for entry, with French text at each index.
	/// </summary>
	public void Define_french()
	{
		interface_fr = new string[size];
		interface_fr[  0] = "Diamants";
		interface_fr[  1] = "Pièces d'or";
		interface_fr[  2] = "Les achats désactivent les publicités";
		interface_fr[  3] = "Tas";
		interface_fr[  4] = "Sac";
		interface_fr[  5] = "Seau";
		interface_fr[  6] = "Tonneau";
		interface_fr[  7] = "Charrette ";
		interface_fr[  8] = "Montagne";
		interface_fr[  9] = "Sac";
		interface_fr[ 10] = "Coffre";
		interface_fr[ 11] = "Garde-robe";
		interface_fr[ 12] = "Nourriture";
		interface_fr[ 13] = "Multiplicateur";
		interface_fr[ 14] = "Potions";
		interface_fr[ 15] = "Paramètres";
		interface_fr[ 16] = "Musique";
		interface_fr[ 17] = "Effets sonores";
		interface_fr[ 18] = "Notifications";
		interface_fr[ 19] = "Google Play";
		interface_fr[ 20] = "Poisson attrapé";
		interface_fr[ 21] = "Continuer";
		interface_fr[ 22] = "Légendaire";
		interface_fr[ 23] = "Epique";
		interface_fr[ 24] = "Rare";
		interface_fr[ 25] = "Magique";
		interface_fr[ 26] = "Commun";
		interface_fr[ 27] = "Requin dragon";
		interface_fr[ 28] = "Poulpe";
		interface_fr[ 29] = "Hippocampe";
		interface_fr[ 30] = "Gros poisson";
		interface_fr[ 31] = "Poisson";
		interface_fr[ 32] = "Vendre";
		interface_fr[ 33] = "Relâcher";
		interface_fr[ 34] = "Appuyer sur le bouton pour attraper un poisson";
		interface_fr[ 35] = "Bébé";
		interface_fr[ 36] = "Enfant";
		interface_fr[ 37] = "Adolecsent";
		interface_fr[ 38] = "Jeune panda";
		interface_fr[ 39] = "Adulte";
		interface_fr[ 40] = "Votre panda grandit";
		interface_fr[ 41] = "Félicitations";
		interface_fr[ 42] = "Jeux";
		interface_fr[ 43] = "Pêche";
		interface_fr[ 44] = "Rapide";
		interface_fr[ 45] = "Joue et gagne de l'or";
		interface_fr[ 46] = "Experience";
		interface_fr[ 47] = "Augmente de 1 le level du panda";
		interface_fr[ 48] = "Bonne nuit";
		interface_fr[ 49] = "Réveil le panda à 100%";
		interface_fr[ 50] = "Divine";
		interface_fr[ 51] = "Mets tout à 100%";
		interface_fr[ 52] = "Bloquer";
		interface_fr[ 53] = "Débloquer maintenant ?";
		interface_fr[ 54] = "Acheter pour";
		interface_fr[ 55] = "Vide";
		interface_fr[ 56] = "Oui";
		interface_fr[ 57] = "Non";
		interface_fr[ 58] = "Voulez-vous quitter Daily Panda ?";
		interface_fr[ 59] = "Aidez-nous en notant Daily Panda ?";
		interface_fr[ 60] = "Notez-nous";
		interface_fr[ 61] = "Votre panda est trop fatigué pour jouer";
		interface_fr[ 62] = "Jeu terminé";
		interface_fr[ 63] = "Tu peux encore le sauver";
		interface_fr[ 64] = "Score";
		interface_fr[ 65] = "Meilleur";
		interface_fr[ 66] = "Rejouer";
		interface_fr[ 67] = "Retourner au salon";
		interface_fr[ 68] = "Viens jouer avec moi";
		interface_fr[ 69] = "Viens jouer à Daily Panda";
		interface_fr[ 70] = "J'ai faim";
		interface_fr[ 71] = "Partage";
		interface_fr[ 72] = "Cheveux châtain";
		interface_fr[ 73] = "Cheveux brun";
		interface_fr[ 74] = "Cheveux blond";
		interface_fr[ 75] = "Noeud papillon";
		interface_fr[ 76] = "Chapeau pirate";
		interface_fr[ 77] = "Chapeau chinois";
		interface_fr[ 78] = "Sweat rouge";
		interface_fr[ 79] = "Sweat noir";
		interface_fr[ 80] = "Robe rose";
		interface_fr[ 81] = "Chemise blanche";
		interface_fr[ 82] = "Ailes de papillons";
		interface_fr[ 83] = "Veste de pirate";
		interface_fr[ 84] = "Kimono";
		interface_fr[ 85] = "Pantalon noir";
		interface_fr[ 86] = "Jeans noir";
		interface_fr[ 87] = "Jupe rose";
		interface_fr[ 88] = "Cachemire";
		interface_fr[ 89] = "Jupe violette";
		interface_fr[ 90] = "Pantalon marron";
		interface_fr[ 91] = "Soie";
		interface_fr[ 92] = "Tennis";
		interface_fr[ 93] = "Basket noir";
		interface_fr[ 94] = "Pantoufle";
		interface_fr[ 95] = "Sabot";
		interface_fr[ 96] = "Chaussure violette";
		interface_fr[ 97] = "Chaussure de pirate";
		interface_fr[ 98] = "Chaussure bleu";
		interface_fr[ 99] = "Tigre";
		interface_fr[100] = "Blanc et rose";
		interface_fr[101] = "Léopard";
		interface_fr[102] = "Blanc ";
		interface_fr[103] = "Zèbre";
		interface_fr[104] = "Panda roux";
		interface_fr[105] = "Noir";
		interface_fr[106] = "Rose";
		interface_fr[107] = "Panda";
		interface_fr[108] = "J'ai besoin de dormir plus d'une heure. Mais aujourd'hui ce sera une sieste.";
		interface_fr[109] = "Regarde une vidéo et gagne des diamants";
		interface_fr[110] = "Pièce X2 tout le temps";
		interface_fr[111] = "Plus tard";
		interface_fr[112] = "Niveau supérieur";
		

		// As with English, common_language shares this array rather than copying it.
		common_language = interface_fr;
	}

	public void Define_Others()
	{
		
		// Each branch loads one asset's text; LoadXml throws an XmlException if that text is not
		// well-formed XML.
		XmlDocument xmlDoc = new XmlDocument();

		// Asset fields whose names differ from the language: Hebrew uses iw_xml, Indonesian
		// Id_xml, Polish po_xml, Spanish sp_xml, Turkish tu_xml, Dutch nl_xml and German de_xml.
		if (language == "Arabic") 
		{
			//ar
			xmlDoc.LoadXml(ar_xml.text);
		} 
		else if (language == "ChineseSimplified") 
		{
			//zh-Hans
			xmlDoc.LoadXml(chS_xml.text);
		} 
		else if (language == "ChineseTraditional") 
		{
			//zh-Hant
			xmlDoc.LoadXml(chT_xml.text);
		} 
		else if (language == "Danish") 
		{
			//da
			xmlDoc.LoadXml(da_xml.text);
		} 
		else if (language == "Dutch") 
		{
			//nl
			xmlDoc.LoadXml(nl_xml.text);
		} 
		else if (language == "German") 
		{
			//de
			xmlDoc.LoadXml(de_xml.text);
		} 
		else if (language == "Hebrew") 
		{
			//he
			xmlDoc.LoadXml(iw_xml.text);
		} 
		else if (language == "Hindi") 
		{
			//hi
			xmlDoc.LoadXml(hi_xml.text);
		} 
		else if (language == "Indonesian") 
		{
			//id
			xmlDoc.LoadXml(Id_xml.text);
		} 
		else if (language == "Italian") 
		{
			//it
			xmlDoc.LoadXml(it_xml.text);
		} 
		else if (language == "Japanese") 
		{
			//ja
			xmlDoc.LoadXml(ja_xml.text);
		} 
		else if (language == "Korean") 
		{
			//ko
			xmlDoc.LoadXml(ko_xml.text);
		} 
		else if (language == "Polish") 
		{
			//pl
			xmlDoc.LoadXml(po_xml.text);
		} 
		else if (language == "Russian") 
		{
			//ru
			xmlDoc.LoadXml(ru_xml.text);
		} 
		else if (language == "Spanish") 
		{
            //es
            xmlDoc.LoadXml(sp_xml.text);
		} 
		else if (language == "Swedish") 
		{
			//sv
			xmlDoc.LoadXml(sv_xml.text);
		} 
		else if (language == "Turkish") 
		{
			//tr
			xmlDoc.LoadXml(tu_xml.text);
		} 
		else if (language == "Finnish") 
		{
			//fi
			xmlDoc.LoadXml(fi_xml.text);
		} 
		else if (language == "Norwegian") 
		{
			//no
			xmlDoc.LoadXml(no_xml.text);
		} 
		else if (language == "Portuguese") 
		{
			//pt
			xmlDoc.LoadXml(pt_xml.text);
		}
		else 
		{
			Define_english();
		}

		// Collects every string element in document order at any depth; only position counts, so
		// the n-th element becomes index n-1 and any attributes are ignored.
		XmlNodeList nodes = xmlDoc.GetElementsByTagName("string");

		// A new array is built here instead of filling an interface_* table, so the XML languages
		// live only in common_language.
		common_language = new string[size];
		
		// Exactly size elements are copied: the file must supply at least 113, and any after the
		// first 113 are ignored.
		for(int a = 0; a < size; a++)
		{
			common_language[a] = nodes[a].InnerText;
		}
	}

	/// <summary>
	/// Returns the entry at reference in the current language, or "..." when reference is past the
	/// end (e.g. 113 with size 113); a negative reference passes the check and makes the array
	/// access throw.
	/// </summary>
	public static string get_string(int reference)
	{
		if (reference < common_language.Length) 
		{
			return common_language [reference];
		}
		else
		{
			return "...";
		}
	}
}
