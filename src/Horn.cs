/*
 * Plays this object's AudioSource while a UI pointer is held on it and stops it on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Horn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData data)
    {
        GetComponent<AudioSource>().Play();
    }

    public void OnPointerUp(PointerEventData data)
    {
        GetComponent<AudioSource>().Stop();
    }
}
