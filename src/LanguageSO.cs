/*
 * Maps fixed keys to English display strings through one static table that every caller shares, so
 * no instance of the asset has to exist before GetText is called.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts shown to the player, by key (English). A quest's name may hold {0} for its count.
/// </summary>
public class LanguageSO : ScriptableObject
{
    private static Dictionary<string, string> texts = new Dictionary<string, string>
    {
        { "QuestInfosRecolt", "An elite guards the parts we need. Defeat it and collect them." },
        { "QuestInfosReach", "Follow the marker and reach the destination." },
        { "QuestInfosDefend", "The soul is under attack. Defend it until the time runs out." },
        { "QuestInfosEscort", "Escort the soul to the end of its path." },
        { "count_kill", " enemies K.O." },
        { "YouDefeat", "You have been defeated." },
        { "SoulDefeat", "The soul has been destroyed." },
        { "RecoltParts", "Defeat the elite" },
        { "ReachObjective", "Reach the destination" },
        { "DefendObjective", "Defend the soul" },
        { "EscortObjective", "Escort the soul" },
        { "DefeatAllEnnemys", "Defeat the {0} remaining enemies" },
        { "DefeatXEnnemys", "Defeat {0} enemies" },
        { "None", "All quests done" },
    };

    public static string GetText(string key)
    {
        // A direct lookup: a key not in the table throws KeyNotFoundException and a null key
        // throws ArgumentNullException, so every key passed must match an entry exactly, case
        // included.
        return texts[key];
    }
}
