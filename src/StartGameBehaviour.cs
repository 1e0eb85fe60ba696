using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGameBehaviour : StateMachineBehaviour
{
    /// <summary>
    /// Loads the main menu scene whenever its animator state is entered.
    /// </summary>
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene("MainMenu");
    }
}
