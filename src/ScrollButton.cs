/*
 * Sets this button's Animator "Alive" flag and assigns one background sprite to every child of its
 * parent, itself included.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollButton : MonoBehaviour
{
	#region Vars
	Animator _animator;
	#endregion

	#region Methods
	#region Private
	void Start()
	{
		_animator = GetComponent<Animator>();
	}
	#endregion
	#region Public
	public void SetAlive()
	{
		_animator.SetBool("Alive", true);
	}

	public void ActivateIconBg(Sprite bg)
	{
		Debug.Log("parent name: " + transform.parent.name);

		for (int i = 0; i < transform.parent.childCount; i++)
		{
			// Each sibling needs an Image component.
			transform.parent.GetChild(i).GetComponent<Image>().sprite = bg;
		}
	}
	#endregion
	#endregion
}
