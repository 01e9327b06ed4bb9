using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The menus of MenusScene, shown one at a time in order: main menu, mode selection, level
/// selection, loading. Also reloads the gameplay scene for the pop-ups that restart a level.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
    private const string GameplayScene = "0_1Gangster_sim 3_new 1";

    /// <summary>
    /// MainMenu, ModeSelection, LevelSelection, Loading.
    /// </summary>
    public GameObject[] menus = new GameObject[0];

    /// <summary>
    /// Inactive copies of the hidden menus as the scene set them up: a menu that is destroyed when
    /// it closes (level selection's Back) is made again from its copy the next time it is shown.
    /// </summary>
    private GameObject[] copies;

    private int currentMenu;

    /// <summary>
    /// Opens the main menu. A manager with no menus (one created outside MenusScene) only loads
    /// scenes.
    /// </summary>
    void Start()
    {
        if (menus.Length == 0)
        {
            return;
        }
        currentMenu = 0;
        copies = new GameObject[menus.Length];
        for (int i = 0; i < menus.Length; i++)
        {
            menus[i].SetActive(i == currentMenu);
            if (i != currentMenu)
            {
                copies[i] = Instantiate(menus[i]);
                copies[i].name = menus[i].name;
            }
        }
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
        SingeltonBase<SoundManager>.Instance.PlayMenuBgSound();
    }

    public void SwitchNextMenu()
    {
        ShowMenu(currentMenu + 1);
    }

    public void SwitchPreviousMenu()
    {
        ShowMenu(currentMenu - 1);
    }

    /// <summary>
    /// Restarts the level: the gameplay scene is loaded again after a second.
    /// </summary>
    public void ChangeState()
    {
        StartCoroutine(LoadScene2(1f));
    }

    /// <summary>
    /// Loads the gameplay scene after delay seconds. The wait runs on this manager, because the
    /// pop-ups that start this coroutine are closed (destroyed) in the same frame, which would end
    /// a wait running on them.
    /// </summary>
    public IEnumerator LoadScene2(float delay)
    {
        Invoke("LoadGameplayScene", delay);
        yield break;
    }

    /// <summary>
    /// A manager created outside MenusScene is hidden and outlives scene loads; it goes once the scene
    /// is loading, so that back in MenusScene the menu scene's own manager is the instance again.
    /// </summary>
    private void LoadGameplayScene()
    {
        SceneManager.LoadScene(GameplayScene);
        Destroy(gameObject);
    }

    private void ShowMenu(int index)
    {
        menus[currentMenu].SetActive(false);
        currentMenu = index;
        if (menus[currentMenu] == null)
        {
            menus[currentMenu] = Instantiate(copies[currentMenu]);
            menus[currentMenu].name = copies[currentMenu].name;
        }
        menus[currentMenu].SetActive(true);
    }
}
