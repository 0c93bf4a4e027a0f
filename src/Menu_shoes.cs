using UnityEngine;

/// <summary>
/// A menu or pop-up. Its Animator plays the open and close animations from the "IsOpen" bool.
/// </summary>
public class Menu_shoes : MonoBehaviour
{
    public bool IsOpen
    {
        // The Animator is looked up on each use: menus that were never active are closed too.
        get { return GetComponent<Animator>().GetBool("IsOpen"); }
        set { GetComponent<Animator>().SetBool("IsOpen", value); }
    }
}
