using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelStartTests
{
    static GameController Load(int saved_level)
    {
        EngineHost.Reset();
        PlayerPrefs.SetInt("level", saved_level);
        GameObject root = new GameObject("scene");
        root.SetActive(false);
        GameObject manager = new GameObject("GameManager");
        manager.transform.SetParent(root.transform);
        manager.AddComponent<GameManager>();
        GameObject controller = new GameObject("GameController");
        controller.transform.SetParent(root.transform);
        GameController game = controller.AddComponent<GameController>();
        game.dolls = new Doll[2];
        game.levels = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject doll = new GameObject("doll_" + i);
            doll.transform.SetParent(root.transform);
            doll.SetActive(false);
            game.dolls[i] = doll.AddComponent<Doll>();
            game.levels[i] = new GameObject("level_" + i);
            game.levels[i].transform.SetParent(root.transform);
            game.levels[i].SetActive(false);
        }
        root.SetActive(true);
        EngineHost.Step();
        return game;
    }

    [Fact]
    public void Shows_the_saved_level_or_a_random_doll_with_its_own_level_past_the_last()
    {
        GameController game = Load(1);
        Assert.True(game.dolls[1].gameObject.activeSelf && game.levels[1].activeSelf);
        Assert.False(game.dolls[0].gameObject.activeSelf || game.levels[0].activeSelf);

        game = Load(7);
        int shown = System.Array.FindIndex(game.dolls, d => d.gameObject.activeSelf);
        Assert.Equal(1, System.Array.FindAll(game.dolls, d => d.gameObject.activeSelf).Length);
        Assert.Equal(shown, game.actual_doll);
        Assert.Equal(shown, System.Array.FindIndex(game.levels, l => l.activeSelf));
        Assert.Equal(1, System.Array.FindAll(game.levels, l => l.activeSelf).Length);
    }
}
