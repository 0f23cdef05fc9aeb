/*
 * Moves 10% faster than base speed, and its "Electro" prop makes the cat use the electro death.
 */
using UnityEngine;

public class ElectroControl : EnemyControl
{
    public ElectroControl()
    {
        type = "Electro";
        vel *= 1.1f;
        prop = "Electro";
    }
}
