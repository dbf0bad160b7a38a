/*
 * Masks words in a chat message by running each keyList entry as a regular expression over the
 * text and replacing every match with a single '*'. doReplace holds all the logic. It reads the
 * shared static keyList on every call and keeps nothing between calls, so no setup or call order
 * is needed. The output of each pass is the input of the next, so list order decides which entry
 * claims overlapping text. Changing, adding or reordering entries therefore changes results for
 * any message that more than one entry can touch.
 */
using System;
using System.Text.RegularExpressions;

/// <summary>
/// Masks chat words by pattern substitution against keyList.
/// </summary>
public class ReplaceKey
{
    /// <summary>
    /// Entries run in list order, and each is matched as a regular expression, case-sensitively, so
    /// Ko[Cc][Kk] matches KoCk but Fin does not match fin. An earlier entry can consume text
    /// that a later, longer entry would have matched, which is why a longer word should precede any
    /// shorter one it contains, as pigs precedes pig. Entries that start or end with a space only
    /// match where that space is in the message. Repeated entries do nothing extra, since the first
    /// pass already removed every occurrence.
    /// </summary>
    public static string[] keyList = {
                                       "fuck",
                                       "left",
                                       "right",
                                       "fck",
                                       "Fin",
                                       "FRO",
                                       "FRO",
                                       "Vol",
                                       "cbl",
                                       "huz",
                                       "hyp",
                                       "hfy",
                                       "cnt",
                                       "fre",
                                       "brt",
                                       "byp",
                                       "expl",
                                       "fer",
                                       "ftg",
                                       "ftt",
                                       "fuc",
                                       "fu3",
                                       "fri",
                                       "fte",
                                       "fun",
                                       "gst",
                                       "lol",
                                       "slb",
                                       "slp",
                                       "slt",
                                       "pigs",
                                       "pig",
                                       "prat",
                                       "pra7",
                                       "prk",
                                       "priks",
                                       "prik",
                                       "prt",
                                       "prt5",
                                       "puta",
                                       "prlt",
                                       "pk",
                                       "pr",
                                       "blyad",
                                       "bas",
                                       "nax",
                                       "dav",
                                       "nadav",
                                       "bzd",
                                       "dno",
                                       "sou",
                                       "xyu",
                                       "xuy",
                                       "suk",
                                       "sho",
                                       "chl",
                                       "chlen",
                                       "rofl",
                                       "piz",
                                       "diau",
                                       "she",
                                       "Anal",
                                       "Anus",
                                       "seman",
                                       "Sphink",
                                       "Ko[Cc][Kk]",
                                       "[^nmrp]duzzz",
                                       "Kut[a-z0-9]",
                                       "динька",
                                       "урод[нт]",
                                       "учка",
                                       "писюн",
                                       "пидор",
                                       "Kонч[а-я]?",
                                       "Kунилингус[а-я]?",
                                       "g[яЯ][нdбBT]",
                                       "Жоп[аyeуEY0-9]",
                                       "Хер[ь]",
                                       "m[0-9]dak",
                                       "xul[1l]",
                                       "xyu[ejяюё]",
                                       "pog[oa]n[0-9]",
                                       "khu[jyl]",
                                       "mraz[iь]",
                                       "хуи",
                                       "біля",
                                       "бл[ьяэ]дь",
                                       "пидора",
                                       "хуeм",
                                       "хуя",
                                       "chernozh[oe]pyi",
                                       "bronepoezd",
                                       "vshizoeblat[a-z0-9]?",
                                       "глотку",
                                       "эпиглоттом",
                                       "пизах",
                                       "х[eu0-9]р",
                                       "muд[обa0]{1,}",
                                       "хyй",
                                       "dpxn",
                                       "pinda",
                                       "пися",
                                       "prish",
                                       "пися",
                                       "пися",
                                       "пися",
                                       "Kry[a-z]?a[a-z]?",
                                       "Stynga[kc]",
                                       "Kunnilingus[au]?",
                                       "Kunts[a-z]?",
                                       "Pula",
                                       "Pule",
                                       "тваю мать",
                                       "куня",
                                       "кунца",
                                       "ссы",
                                       "kuse",
                                       "kuze",
                                       "озе[^н]",
                                       "os[eё]n[^ь]",
                                       "Y[0O]b[a-z]{1,}[пa]",
                                       "Уё[б]{1,}[гвщ]",
                                       "Ueb[e]{1,}[vwdgbws]",
                                       "еб[цa]{1,}",
                                       "[^o]ва[^нлтжс]{1,}ли",
                                       "бл[я]{1,}[дш]",
                                       "сссы",
                                       "je[b6]e",
                                       "á[a-z]{1,}ba",
                                       "нa[xх]{1,}я",
                                       "fa[a-z]ut",
                                       "f[u0-9]c[a-z]{1,}",
                                       "р[a]{1,}3д[pв]{1,}[aи0-9]{1,}[тй0-9]{1,}[ь]{0,1}",
                                       "bl[a-z0-9]{1,}ad[k][e3a][zэ]",
                                       "kp[o][zjс][иеёюя]{1,}д",
                                       "r[o][vwz]д[yу]{1,}м{0,1}",
                                       "д[o][vwz][ь]{0,1}",
                                       "п[иеюияо][з]{1,}д[а-яё]{1,}к[и]{0,1}",
                                       "г[e0-9]н[иеюия][a-z]{1,}к",
                                       " да[дj]в[a-zё]{1,}ть ",
                                       "д[wvёе]и[z]{1,}",
                                       "п[иеюияо][з]{1,}дe",
                                       "п[иеяюo]{1,}д[иеюё][л]{1,}",
                                       " [xх][уy]{1,}д",
                                       "пре[a-z0-9]{1,}быватель",
                                       "непреды[a-z]{1,}дущегося",
                                       "преде[a-z]{1,}ыдуществляющий",
                                       "препод[аеиоуё]{1,}",
                                       "cре[aё]{1,}",
                                       "в[ayуюe]{1,}пиды[vw]{1,}ли",
                                       "[fh][о]{1,}рюки",
                                       "п[еио]д[еуюи]{1,}",
                                       "жо[пa]{1,}",
                                       "hо[пa]{1,}",
                                       "щел^щ[искa]",
                                       "my[^wц][a][з][и]{1,}",
                                       "[mm][a][з][и]{1,}",
                                       "p[a]{1,}3j[0-9]{1,}",
                                       "p[0-9]274[aч][k</]{1,}",
                                       "з[а]{,2}врад",
                                       "му[зaа]{1,}чку",
                                       "г[oа0]{1,}л[ԋԍd]",
                                       "г[oа0]{1,}[myу][a-z]{1,}",
                                       "huj[g8l]",
                                       "h[yиие][и1y]{1,}",
                                       "[yиие]{1,}h[ю]{1,}",
                                       "sh[l1]{1,}",
                                       "s[l1]{1,}ut",
                                       "z[а]{1,}lu[пb]",
                                       "kl[o}{][yиi]",
                                       "dick",
                                       "k[yиие][^k]{1,}k[aа0][aа0]{1,}",
                                       "чм[oo]",
                                       "ch[e3]chmo",
                                       "третий пол",
                                       "pindos",
                                       "sra[c]{1}",
                                       "k[o]{1,}k[s]{1,}",
                                       "k[yi][lи]{1,}ds",
                                       "[cs]{1,}[uи][cs]{1,}k",
                                       "s[o]{1,}sat",
                                       "с[с]{1,}ать",
                                       "c[o]{1,}c[o]{1,}t",
                                  };

    /// <summary>
    /// Holds no state. Callers use the static doReplace.
    /// </summary>
    public ReplaceKey()
    {
    }

    /// <summary>
    /// Every occurrence of an entry becomes a single '*', whatever its length, so the result can be
    /// shorter than the input. For example, 'pigsty' becomes 'pi*y': gst is listed before pigs, so
    /// it is replaced first and pigs no longer matches.
    /// </summary>
    public static string doReplace(string __str)
    {
        // Only the empty string returns early. A null message falls through and throws an
        // ArgumentNullException at the first Replace.
        if (__str==string.Empty)
        {
            // Skipping the loop gives the same result the passes would: every entry needs at least
            // one character to match, so none can match an empty string. Returning here only
            // avoids running every pattern for nothing.
            return string.Empty;
        }
        // The count is read from the array that keyList refers to when the call starts. keyList is
        // public, static and not readonly, so other code can swap or edit the list at runtime, and
        // the next call uses whatever it holds then.
        int iLen = keyList.Length;
        // Each pass covers the whole current string, not only the parts that are still unmasked.
        // The '*' left by earlier passes is ordinary text to later entries. Entries that use a
        // negated class, such as [^nmrp]duzzz or k[yиие][^k]{1,}k..., can match a '*' as one of
        // their characters. Such a match folds an earlier mask and the text after it into one new
        // '*'. For example, if an earlier entry had already turned some text into '*' and 'duzzz'
        // follows it, [^nmrp]duzzz matches '*duzzz', and the six characters collapse to a single
        // '*'.
        for (int i = 0; i < iLen; i++)
        {
            // The entry is parsed as a regular expression with no RegexOptions. Matching is
            // therefore case-sensitive and culture-invariant, and characters such as '[', '{',
            // '^', '?' and '.' act as regex syntax, not literal text. An entry that the .NET
            // parser rejects makes Regex.Replace throw an ArgumentException on every call that
            // reaches it. An entry added as a plain word must have any metacharacters escaped to
            // match literally.
            string __key = keyList[i];
            // Replace returns a new string, so each entry scans the text already masked by the
            // ones before it.
            __str = Regex.Replace(__str, __key, "*");
        }
        // Positions in the result do not line up with positions in the input, because each match
        // of any length becomes one character. For example, 'a fun day' comes back as 'a * day':
        // the entry fun matches, and the 9-character message shrinks to 7 characters. Code that
        // maps offsets or highlights ranges in the original message cannot reuse indices from this
        // result. A message that no entry matches comes back with the same content.
        return __str; 
    }
}
