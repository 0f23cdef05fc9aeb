/*
 * Moves at 70% of base speed; a normal-mode contact drains 5 power from the cat instead of killing
 * it.
 */
using UnityEngine;

public class FatopusControl : EnemyControl
{
    public FatopusControl()
    {
        type = "Fatopus";
        vel *= 0.7f;
    }

    public override void CollideCatInNormalMode()
    {
        PlayerPrefs.SetInt(type + "_Knock", PlayerPrefs.GetInt(type + "_Knock") + 1);
        CatControl.instance.DecPower(5);
    }
}
