/*
 * Drives an Animator's three movement flags, Walk, SprintJump and SprintSlide. Each public method
 * sets one of them true and the other two false, and Idle sets all three false.
 */
using UnityEngine;

public class ButtonFunction : MonoBehaviour
{

    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Idle()
    {
        // The Animator is fetched again on each call, so these methods work even if invoked before
        // Start has run.
        animator = GetComponent<Animator>();

        animator.SetBool("Walk", false);
        animator.SetBool("SprintJump", false);
        animator.SetBool("SprintSlide", false);


    }

    public void Walk()
    {        
        animator = GetComponent<Animator>();

        animator.SetBool("Walk", true);
        animator.SetBool("SprintJump", false);
        animator.SetBool("SprintSlide", false);
    }

    public void SprintJump()
    {
        animator = GetComponent<Animator>();

        animator.SetBool("Walk", false);
        animator.SetBool("SprintJump", true);
        animator.SetBool("SprintSlide", false);
    }

    public void SprintSlide()
    {
        animator = GetComponent<Animator>();

        animator.SetBool("Walk", false);
        animator.SetBool("SprintJump", false);
        animator.SetBool("SprintSlide", true);
    }


}
