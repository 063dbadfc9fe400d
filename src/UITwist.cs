using UnityEngine;
using HedgehogTeam.EasyTouch;

/// <summary>
/// Level 16's picture. While enabled, a two-finger twist over it turns it about z by the twist
/// angle and marks it picked; Gameplay reads and clears isPickImage on release.
/// </summary>
public class UITwist : MonoBehaviour
{
    public bool isPickImage;

    void OnEnable()
    {
        EasyTouch.On_Twist += On_Twist;
    }

    void OnDisable()
    {
        UnsubscribeEvent();
    }

    void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent()
    {
        EasyTouch.On_Twist -= On_Twist;
    }

    private void On_Twist(Gesture gesture)
    {
        if (gesture.isOverGui && (gesture.pickedUIElement == gameObject || gesture.pickedUIElement.transform.IsChildOf(transform)))
        {
            transform.Rotate(new Vector3(0, 0, gesture.twistAngle));
            isPickImage = true;
        }
    }
}
