using UnityEngine;

/// <summary>
/// Moves the camera up at Constants.CameraSpeed, and for each LevelHeight it climbs has the
/// LevelManager build one more level, so that as many levels stay built above the view.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    public LevelManager levelManager;

    private float startY;
    private int levelsClimbed;

    void Start()
    {
        startY = transform.position.y;
    }

    void Update()
    {
        // Read each frame, so the camera speeds up when LevelManager raises the speed.
        transform.position += new Vector3(0, Constants.CameraSpeed * Time.deltaTime, 0);
        if (transform.position.y - startY >= (levelsClimbed + 1) * Constants.LevelHeight)
        {
            levelsClimbed++;
            levelManager.GenerateLevel();
        }
    }
}
