/*
 * Moves at 80% of base speed with the default enemy behaviour.
 */
using UnityEngine;

public class HelixcloudControl : EnemyControl
{
    public HelixcloudControl()
    {
        type = "Helixcloud";
        vel *= 0.8f;
    }
}
