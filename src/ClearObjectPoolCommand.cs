/*
 * Empty event type; publishing it tells shrink-enabled object pools to merge into "NPC".
 */
using UnityEngine;

public class ClearObjectPoolCommand
{



}
