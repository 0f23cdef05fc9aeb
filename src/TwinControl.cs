/*
 * Moves 10% faster than base speed, and its "Electro" prop makes the cat use the electro death.
 */
using UnityEngine;

public class TwinControl : EnemyControl
{
    public TwinControl()
    {
        type = "Twin";
        vel *= 1.1f;
        prop = "Electro";
    }
}
