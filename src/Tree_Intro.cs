using UnityEngine;

/// <summary>
/// The tree's intro animation played when a game starts; it tells GameManager when the intro is
/// over.
/// </summary>
public class Tree_Intro : MonoBehaviour
{
    [SerializeField] private float introLength = 3f;

    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void StartAnimation()
    {
        animator.SetTrigger("Start");
        Invoke("FinishIntro", introLength);
    }

    public void Reset()
    {
        CancelInvoke("FinishIntro");
        animator.Play("Idle");
    }

    private void FinishIntro()
    {
        GameManager.Instance.IntroductionFinished();
    }
}
