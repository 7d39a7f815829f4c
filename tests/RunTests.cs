/*
 * Plays the runner scene on the engine stub and checks the level choice, the track items, the
 * shelf, what the runner ends up wearing, how the obstacle strips items and how the finish scores
 * the outfit. Each test loads through SceneLoad, drives the run with s.run and a string of
 * letters, and moves time on with EngineHost.Step and Run. The hit helper fakes one obstacle
 * contact per call.
 */
using System.Linq;
using Lean.Touch;
using UnityEngine;
using Xunit;

public class RunTests
{
    /// <summary>
    /// Gives the name of the shared material on the worn item's skinned mesh, which is where paint
    /// and item colours are checked.
    /// </summary>
    static string mat(GameObject worn) { return worn.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name; }

    [Fact]
    public void Level_start_shows_the_saved_level_or_past_the_last_a_random_doll_with_its_own_level()
    {
        GameController game = SceneLoad.load(1).game;
        Assert.True(game.dolls[1].gameObject.activeSelf && game.levels[1].activeSelf);
        Assert.False(game.dolls[0].gameObject.activeSelf || game.levels[0].activeSelf);

        // Level 7 is past the last level, so the doll is random and the assertions check only that
        // one doll and its matching level are active.
        game = SceneLoad.load(7).game;
        Assert.Single(game.dolls, d => d.gameObject.activeSelf);
        Assert.True(game.dolls[game.actual_doll].gameObject.activeSelf);
        Assert.Equal(new[] { game.levels[game.actual_doll] }, game.levels.Where(l => l.activeSelf));
    }

    [Fact]
    public void Track_pairs_each_doll_item_with_a_distinct_decoy_and_the_paint_gate_with_another_colour()
    {
        DressScene s = SceneLoad.load();
        GenerateModule m = s.levels[0];
        // Active root objects are taken to be the ones the level spawned on the track.
        GameObject[] spawned = EngineHost.objects.Where(g => g.activeInHierarchy && g.transform.parent == null).ToArray();
        foreach (var (tag, item, prefabs, pos) in new[] {
            ("clothes_top", m.doll_script.actual_clothes_up, m.Clothes_Up, m.Clothes_Up_pos),
            ("clothes_down", m.doll_script.actual_clothes_down, m.Clothes_Down, m.Clothes_Down_pos),
            ("feet", m.doll_script.actual_feet, m.Feet, m.Feet_pos) })
        {
            GameObject[] row = spawned.Where(g => g.tag == tag).ToArray();
            Assert.Equal(2, row.Length);
            GameObject match = row.Single(g => g.name == item.name);
            Assert.Equal(pos[0].position.x, match.transform.position.x);
            // The other object in the row must be a different prefab of the same kind, never a
            // second copy of the doll's item.
            Assert.Contains(row.Single(g => g != match).name, prefabs.Select(p => p.name).Where(n => n != item.name));
        }
        Transform gate = spawned.Single(g => g.name == "paint_gate(Clone)").transform;
        Material target = gate.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial, decoy = gate.GetChild(1).GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal(("pink_paint", "pink_paint"), (target.name, gate.GetChild(0).tag));
        Assert.NotEqual("pink_paint", decoy.name);
        // Each gate child carries its colour's material name as its tag: pink on the target child
        // and the decoy's own colour on the other.
        Assert.Equal(decoy.name, gate.GetChild(1).tag);
    }

    [Fact]
    public void Shelf_shows_one_display_item_per_hand_item()
    {
        DressScene s = SceneLoad.load();
        // The first entry is the shelf's own Transform, which Skip(1) drops, leaving the displayed
        // items in order.
        Transform[] shown = s.shelf.transform.GetComponentsInChildren<Transform>(true).Skip(1).ToArray();
        Assert.Equal(s.player.Hand_other.Select(h => h.name), shown.Select(t => t.name));
        Assert.Equal(s.player.Hand_other.Select(h => h.GetComponent<MeshFilter>().sharedMesh), shown.Select(t => t.GetComponent<MeshFilter>().mesh));
        Assert.Equal(s.player.Hand_other.Select(h => h.GetComponent<MeshRenderer>().sharedMaterial), shown.Select(t => t.GetComponent<MeshRenderer>().material));
    }

    [Fact]
    public void Runner_wears_the_picked_items_and_the_paint_and_hair_colours()
    {
        DressScene s = SceneLoad.load();
        s.run("LLRRLL");
        PlayerController p = s.player;
        // The top is recoloured by the pink paint, and the inner top stays hidden while the top is
        // worn.
        Assert.Equal(("tshirt", true, "pink_paint"), (p.actual_clothes_up.name, p.actual_clothes_up.activeSelf, mat(p.actual_clothes_up)));
        Assert.False(p.cloth_inside_top.activeSelf);
        // The paint recoloured the bottom worn then; the bottom picked after it keeps its own colour.
        Assert.Equal("pink_paint", mat(p.cloth_inside_down));
        Assert.Equal(("jeans", true, "jeans_mat"), (p.actual_clothes_down.name, p.actual_clothes_down.activeSelf, mat(p.actual_clothes_down)));
        Assert.Equal(("sneakers", true), (p.actual_feet.name, p.actual_feet.activeSelf));
        Assert.Equal(1, p.Feet.Count(f => f.activeSelf));
        Assert.Same(s.mat("red_hair"), p.actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial);
    }

    static void hit(DressScene s)
    {
        // The obstacle sits on the player for one step and is then moved far away, so the next
        // call counts as a new contact.
        s.obstacle.transform.position = s.player.transform.position;
        EngineHost.Step();
        s.obstacle.transform.position = new Vector3(0, 0, -50);
        EngineHost.Step();
    }

    [Fact]
    public void Obstacle_drops_hand_item_then_top_bottom_shoes_one_a_hit_and_patrols_its_bounds()
    {
        DressScene s = SceneLoad.load();
        s.run("LLRRLL");
        PlayerController p = s.player;
        GameObject bag = p.actual_hand_other;
        hit(s);
        Assert.False(bag.activeSelf);
        // No time has run since the first hit, so this second hit drops nothing and the tshirt
        // stays on.
        hit(s);
        Assert.Equal("tshirt", p.actual_clothes_up.name);
        EngineHost.Run(5.5f);
        // After 5.5 seconds the dropped bag has been destroyed, and a destroyed object compares
        // equal to null.
        Assert.True(bag == null);

        hit(s);
        Assert.Same(p.cloth_inside_top, p.actual_clothes_up);
        Assert.True(p.cloth_inside_top.activeSelf);
        // The dropped top leaves as a clone with physics on, moving up and backwards.
        Rigidbody flying = GameObject.Find("tshirt(Clone)").GetComponent<Rigidbody>();
        Assert.False(flying.isKinematic);
        Assert.True(flying.velocity.y > 0 && flying.velocity.z < 0);
        // Each later hit comes 0.6 seconds after the one before, and each one removes the next
        // item.
        EngineHost.Run(0.6f);
        hit(s);
        Assert.Same(p.cloth_inside_down, p.actual_clothes_down);
        Assert.False(p.Clothes_Down.Single(c => c.name == "jeans").activeSelf);
        EngineHost.Run(0.6f);
        hit(s);
        Assert.Null(p.actual_feet);
        Assert.False(p.Feet.Single(c => c.name == "sneakers").activeSelf);
        EngineHost.Run(5);
        // Within five more seconds the flying clone is gone, so Find no longer returns it.
        Assert.Null(GameObject.Find("tshirt(Clone)"));

        // These seeds are widened to the furthest x reached each way over 200 steps; each extreme
        // may pass its bound by up to 0.15.
        float lo = 0, hi = -9;
        for (int i = 0; i < 200; i++)
        {
            EngineHost.Step();
            lo = System.Math.Min(lo, s.obstacle.transform.position.x);
            hi = System.Math.Max(hi, s.obstacle.transform.position.x);
        }
        Assert.InRange(lo, s.obstacle.min - 0.15f, s.obstacle.min);
        Assert.InRange(hi, s.obstacle.max, s.obstacle.max + 0.15f);
    }

    [Fact]
    public void Finish_scores_the_outfit_against_the_doll()
    {
        // Level 1: the doll's outfit covers the bottom and counts twice.
        DressScene s = SceneLoad.load(1);
        s.run("RRRRRR");
        PlayerController p = s.player;
        Assert.Equal("outfit", p.actual_clothes_up.name);
        Assert.False(p.actual_clothes_down.activeSelf);
        Assert.Equal("100 %", s.counter.text);
        Assert.True(p.confetii.isPlaying);
        Assert.True(UiManager.instance.win_panel.activeSelf);
        Assert.False(UiManager.instance.lose_panel.activeSelf);
        // At the finish the player is parented to the finish box, its touch update is switched off
        // and the camera moves into its final, inactive state.
        Assert.Same(p.box_finish, p.transform.parent);
        Assert.False(p.GetComponent<LeanMultiUpdate>().enabled);
        CamFollow cam = Object.FindObjectOfType<CamFollow>();
        Assert.True(cam.is_final && !cam.is_active);

        s = SceneLoad.load();
        s.run("RLLRLL");
        Assert.Equal("50 %", s.counter.text);
        Assert.False(s.player.confetii.isPlaying);
        Assert.True(UiManager.instance.lose_panel.activeSelf);
        Assert.False(UiManager.instance.win_panel.activeSelf);

        s = SceneLoad.load();
        s.run("C");
        Assert.Equal("0 %", s.counter.text);
        Assert.True(UiManager.instance.lose_panel.activeSelf);
        // A run that matches nothing still ends on the lose panel, while game_run stays true.
        Assert.True(s.player.game_run);
    }
}
