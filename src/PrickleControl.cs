/*
 * Moves at base speed with the default enemy behaviour.
 */
using UnityEngine;

public class PrickleControl : EnemyControl
{
    public PrickleControl()
    {
        type = "Prickle";
    }
}
