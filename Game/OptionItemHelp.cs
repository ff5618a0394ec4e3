/*
 * Plain data record pairing an option index with an item index.
 */
using UnityEngine;

public class OptionItemHelp
{
    public int OptionIndex;
    public int itemIndex;
}
