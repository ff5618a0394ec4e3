/*
 * Plain data record for an option: list and option indexes, a flag state and an item list.
 */
using UnityEngine;
using System.Collections;

public class OptionHelp
{
    public int ListIndex;
    public int OptionIndex;

    public OPTION_FLAG_STATE flagState;
    public ArrayList ItemList;
}
