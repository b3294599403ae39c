/*
 * On 2D trigger entry, copies ScaleValue into the entering collider's ScaleEffect.LerpValue; exit
 * does nothing.
 */
using UnityEngine;

public class LevelScaling : MonoBehaviour
{
    public float ScaleValue;
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        other.GetComponent<ScaleEffect>().LerpValue = ScaleValue;
    }

    private void OnTriggerExit2D(Collider2D other)
    {
    }
}
