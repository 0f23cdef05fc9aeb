/*
 * Moves at 1.6 times base speed, but after each Reset it stays still while a warning flashes, and
 * only then starts moving.
 */
using UnityEngine;
using System.Collections;

public class SharkooControl : EnemyControl
{
    public GameObject warning;
    
    public SharkooControl()
    {
        type = "Sharkoo";
        vel *= 1.6f;
    }
    
    public override void Reset()
    {
        base.Reset();
        Pause();
        StartCoroutine(ShowWarning());
    }
    
    IEnumerator ShowWarning()
    {
        warning.SetActive(true);

        // Five toggles 0.2 s apart take about one second; Move is blocked while the warning is
        // active, so motion starts only once it is hidden.
        for (int i = 0; i < 5; i++)
        {
            warning.renderer.enabled = !warning.renderer.enabled;
            yield return new WaitForSeconds(0.2f);
        }

        warning.SetActive(false);
        Move();
    }
    
    public override void Move()
    {
        if (warning.activeSelf) return;

        base.Move();
    }
}
