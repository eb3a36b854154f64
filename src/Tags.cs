/*
 * Holds the tag strings that the scripts compare with GameObject tags. They must match the
 * project's tag names exactly.
 */
using UnityEngine;
using DG.Tweening;

public class Tags
{
    public const string Player = "Player";
    public const string Playerbody = "Playerbody";
    public const string Enemy = "Enemy";
}
