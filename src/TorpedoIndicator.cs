/*
 * Bobs the object up and down around the Y position it had when enabled, until Pause stops it and
 * Resume restarts it.
 */
using UnityEngine;

public class TorpedoIndicator : MonoBehaviour 
{
    public float speed = 5.0f;
    public float distance = 1.0f;

    private float offset;
    private Vector3 nextPos = new Vector3();
    private float originalPos;
    private bool paused;

    void OnEnable() 
    {
        originalPos = transform.position.y;
        paused = false;
    }

    void Update () 
    {
        if (!paused)
        {
            // The sine is shifted into the range 0 to 1, so the offset runs from 0 to distance and
            // the object never goes below originalPos.
            offset = (1 + Mathf.Sin(Time.time * speed)) * distance / 2;
            nextPos = transform.position;
            nextPos.y = originalPos + offset;
            transform.position = nextPos;
        }
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }
}
