using UnityEngine;

/// <summary>
/// Eases its object's scale towards LerpValue each frame; a LevelScaling zone sets the value.
/// </summary>
public class ScaleEffect : MonoBehaviour
{
    public float LerpValue = 1f;
    public float LerpSpeed = 5f;

    void Update()
    {
        transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one * LerpValue, Time.deltaTime * LerpSpeed);
    }
}
