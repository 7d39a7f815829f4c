/// <summary>
/// The UI texts, one row a text; the column is the language type of LanguageManager.getLanguageType:
/// 1 Chinese, 2 English, 3 Hong Kong, 4 India, 5 Italy, 6 Arabic, 7 France, 8 Indonesia (0 unused).
/// </summary>
public class LanguageConfig {

    public static string[,] languageArray = new string[,] {
        { "", "你赢了！", "You Win!", "你贏了！", "आप जीत गए!", "Hai vinto!", "لقد فزت!", "Vous avez gagné !", "Kamu menang!" },
        { "", "你输了！", "You Lose!", "你輸了！", "आप हार गए!", "Hai perso!", "لقد خسرت!", "Vous avez perdu !", "Kamu kalah!" },
        { "", "去除广告", "Remove Ads", "去除廣告", "विज्ञापन हटाएँ", "Rimuovi pubblicità", "إزالة الإعلانات", "Supprimer les pubs", "Hapus Iklan" },
        { "", "花2.99美元去除所有广告？", "Remove all ads for $2.99?", "花2.99美元去除所有廣告？", "$2.99 में सभी विज्ञापन हटाएँ?", "Rimuovere tutta la pubblicità per 2,99 $?", "إزالة كل الإعلانات مقابل 2.99 دولار؟", "Supprimer toutes les pubs pour 2,99 $ ?", "Hapus semua iklan seharga $2.99?" }
    };

    //香港, row for row
    public static string[] arlarr = new string[] { "你贏了！", "你輸了！", "去除廣告", "花2.99美元去除所有廣告？" };
}
