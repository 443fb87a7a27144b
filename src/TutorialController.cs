/*
 * Shows one random tutorial slide, then the last slide, then closes and unpauses the game.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {
    public GameObject[] slides;

    [SerializeField]
	private int currentSlide;
    
    public void OpenTutor()
    {
        currentSlide = 0;
        foreach (GameObject slide in slides) slide.SetActive(false);
        // The int overload excludes its upper bound, so with two or more slides the pick never
        // lands on the last one.
        slides[Random.Range(0, slides.Length - 1)].SetActive(true);
        gameObject.SetActive(true);
    }
    
    public void NextSlide()
    {
        currentSlide++;
        if (currentSlide == 1)
        {
            slides[slides.Length - 1].SetActive(true);
        }
        else
        {
            GameController.Instance.SetPause(false);
            gameObject.SetActive(false);
        }
    }
}
