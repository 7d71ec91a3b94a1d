// BackgroundSelecter: the game's backgrounds; each ChangeBackground (endless mode, as the numbers
// grow) shows the next one and hides the others.
using UnityEngine;

public class BackgroundSelecter : Manager<BackgroundSelecter>
{
    [SerializeField]
    GameObject[] backgrounds;

    int currentIndex;

    public void ChangeBackground()
    {
        currentIndex = (currentIndex + 1) % backgrounds.Length;
        for (int i = 0; i < backgrounds.Length; i++) {
            backgrounds[i].SetActive(i == currentIndex);
        }
    }
}
