/*
 * Lets the player drag horizontally to spin the parent of the Girls objects about its y axis. On
 * release it turns the parent at a fixed speed to the nearest of 0, 90, 180 or 270 degrees. Update
 * handles press, drag and release each frame, while LerpRotation performs the snap across frames.
 * Input is ignored while LevelLoader.isLoadingScene is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class GirlsMovement : MonoBehaviour
{
    public enum Directions
    {
        Left,
        Right,
        Stop
    }

    public float rotationSpeed = 100;
    public static Directions Direction;

    public float currentAngle;

    private float direction = 1;

    public List<GameObject> Girls;
    private Transform GirlsParent;

    public Camera camera;
    private Vector3 StartWorldMousePosition, CurrentWorldMousePosition, PreviousWorldMousePosition;
    public bool canSwipe;

    private bool Lerp;

    public Vector3 FuturePosition;
    public Vector3 StartPosition;

    void Start()
    {
        GirlsParent = Girls[0].transform.parent;
    }

    void Update()
    {
        if (LevelLoader.isLoadingScene)
        {
            return;
        }

        LerpRotation();

        if (Input.GetMouseButtonDown(0))
        {
            // A new press cancels any snap in progress.
            Lerp = false;

            Ray ray = camera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
                Transform objectHit = hit.transform;

                // Any collider hit counts toward GameManager.Clicks, which LevelLoader uses to
                // decide when to show an interstitial ad.
                if (objectHit.transform != null)
                {
                    GameManager.Clicks++;
                }

                if (objectHit.name == "GirlsCollider")
                {
                    canSwipe = true;

                    StartWorldMousePosition = camera.ScreenToWorldPoint(Input.mousePosition);
                    CurrentWorldMousePosition = StartWorldMousePosition;

                    StartPosition = GirlsParent.transform.rotation.eulerAngles;
                }
            }
        }

        if (Input.GetMouseButton(0) && canSwipe)
        {
            PreviousWorldMousePosition = CurrentWorldMousePosition;
            CurrentWorldMousePosition = camera.ScreenToWorldPoint(Input.mousePosition);

            currentAngle += CurrentWorldMousePosition.x - PreviousWorldMousePosition.x;

            // Turns by the horizontal world drag times rotationSpeed, negated; e.g. a 0.05 unit
            // move right at speed 100 turns by -5 degrees. currentAngle adds the raw drag
            // distance, not degrees.
            GirlsParent.Rotate(0, (CurrentWorldMousePosition.x - PreviousWorldMousePosition.x) * rotationSpeed * -1, 0);

            if (CurrentWorldMousePosition.x - PreviousWorldMousePosition.x > 0)
            {
                Direction = Directions.Right;
            }
            else if (CurrentWorldMousePosition.x - PreviousWorldMousePosition.x < 0)
            {
                Direction = Directions.Left;
            }
            else
            {
                Direction = Directions.Stop;
            }
        }

        if (Input.GetMouseButtonUp(0) && canSwipe)
        {
            canSwipe = false;
            Direction = Directions.Stop;

            // A press that moved less than 0.01 world units from its start leaves the rotation
            // where it is.
            if (Vector3.Distance(StartWorldMousePosition, CurrentWorldMousePosition) < 0.01)//if distance is too small we stop
            {
                return;
            }

            CalculateStopPosition();

            if (GirlsParent.transform.eulerAngles.y < FuturePosition.y)
            {
                direction = 1;
            }
            else
            {
                direction = -1;
            }

            // Target 0 is also reached from above 315 degrees. At 330, for example, the check
            // above gives -1, which would turn back through 330 degrees, so it is switched to +1
            // to pass 360 instead.
            if (FuturePosition.y == 0)
            {
                if (GirlsParent.transform.eulerAngles.y > 270)
                {
                    direction = 1;
                }
            }

            Lerp = true;
        }
    }

    /// <summary>
    /// eulerAngles.y lies in [0, 360): (45,135) snaps to 90, [135,225] to 180, (225,315] to 270,
    /// and up to 45 or above 315 to 0. Exactly 45 gives 0 and exactly 135 gives 180.
    /// </summary>
    void CalculateStopPosition()
    {
        if (GirlsParent.transform.rotation.eulerAngles.y > 45 && GirlsParent.transform.rotation.eulerAngles.y < 135)
        {
            FuturePosition = new Vector3(0, 90, 0);

            return;
        }
        if (GirlsParent.transform.rotation.eulerAngles.y >= 135 && GirlsParent.transform.rotation.eulerAngles.y <= 225)
        {
            FuturePosition = new Vector3(0, 180, 0);

            return;
        }
        if (GirlsParent.transform.rotation.eulerAngles.y <= 45)
        {
            FuturePosition = Vector3.zero;

            return;
        }
        if (GirlsParent.transform.rotation.eulerAngles.y > 225 && GirlsParent.transform.rotation.eulerAngles.y <= 315)
        {
            FuturePosition = new Vector3(0, 270, 0);

            return;
        }
        if (GirlsParent.transform.rotation.eulerAngles.y > 315)
        {
            FuturePosition = new Vector3(0, 0, 0);

            return;
        }
    }
    void LerpRotation()
    {
        if (!Lerp)
        {
            return;
        }

        // The tolerance is at least one frame's step at 200 degrees per second, so the turn can't
        // skip past the target. When turning up toward 0, the angle wraps from near 360 to a small
        // value such as 2, which then passes this test.
        if (Mathf.Abs(GirlsParent.transform.eulerAngles.y - FuturePosition.y) < Mathf.Max(5, Time.deltaTime * 200))
        {
            // The sound plays only when the target is more than 45 degrees from the press-time
            // angle; e.g. going from 80 to 90 is silent.
            if (Mathf.Abs(StartPosition.y - FuturePosition.y) > 45)
            {
                AudioManager.instance.PlayClip("slide");
            }

            Lerp = false;
        }

        GirlsParent.transform.Rotate(new Vector3(0, Time.deltaTime * direction * 200, 0));
    }
}
