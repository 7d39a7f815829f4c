/*
 * Builds the pickups along the track from the doll that the player must copy. Start takes copies
 * of the top, bottom and feet prefab lists, runs generate_level, then puts the copies back. For
 * each category whose doll item is set, generate_level walks the slot array in pairs: the doll's
 * own item goes at every even slot and a decoy at the next odd slot. Decoys are drawn from the
 * list without repeats. When has_color_clothes is set, it also spawns paint gates, each with one
 * child in the target material and one in a random other material.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class GenerateModule : MonoBehaviour
{
    /// <summary>
    /// Prefab pools per category. generate_level draws Clothes_Up, Clothes_Down and Feet, and
    /// PlayerController reads them afterwards to spawn the copy of a garment knocked off by an
    /// obstacle.
    /// </summary>
    public List<GameObject> Clothes_Up;
    public List<GameObject> Clothes_Down;
    public List<GameObject> Feet;
    public List<GameObject> Accessory_head;
    public List<GameObject> Accessory_hand;
    public List<GameObject> Glasses;
    public List<GameObject> Hand_other;

    /// <summary>
    /// Slot arrays are read in pairs (i for the doll's item, i+1 for a decoy), so each one needs an
    /// even length.
    /// </summary>
    [Space]
    public Transform[] Clothes_Up_pos;
    public Transform[] Clothes_Down_pos;
    public Transform[] Feet_pos;
    /// <summary>
    /// Only the even entries are used; each one gets a paint gate.
    /// </summary>
    public Transform[] paint_pos;

    public Doll doll_script;

    public bool has_color_clothes;
    public bool has_color_hair;
    /// <summary>
    /// Selects the target entry of mat_clothes: yellow takes index 0, blue 1, red 2 and pink 3, so
    /// the list order must follow that mapping.
    /// </summary>
    public clothes_color clr_clothes;
    public hair_color clr_hair;
    public GameObject paint_clothes;
    public GameObject paint_hair;
    /// <summary>
    /// The target material is taken out of this list for good; Start does not restore it the way it
    /// restores the clothes lists.
    /// </summary>
    public List<Material> mat_clothes;
    public List<Material> mat_hair;

    void Start()
    {
        // generate_level draws items out of the three lists; whole copies go back afterwards so
        // that PlayerController finds every item by name.
        List<GameObject> up = new List<GameObject>(Clothes_Up), down = new List<GameObject>(Clothes_Down), feet = new List<GameObject>(Feet);
        generate_level();
        Clothes_Up = up; Clothes_Down = down; Feet = feet;
    }
   
    void Update()
    {
      
    }
    void generate_level()
    {
        ///-----------------clothes up-------------------
        if(doll_script.actual_clothes_up!=null)
        {
            // Returns null when the doll's item is not in the list by name, and the transform read
            // on the next lines would then throw, so the doll's item must be one of the list
            // entries.
            GameObject tmp_clth_up=get_object_by_name(Clothes_Up,doll_script.actual_clothes_up.name);
            // With six slots, i takes 0, 2 and 4: the target goes at slots 0, 2 and 4, and decoys
            // go at 1, 3 and 5.
            for(int i=0;i< Clothes_Up_pos.Length;i+=2)
            {
                Vector3 pos_tmp=Clothes_Up_pos[i].position;
                // Only x and z come from the slot; the height is the prefab's own y, so every
                // pickup keeps its authored height above the track.
                pos_tmp.y= tmp_clth_up.transform.position.y;
                GameObject tmp=Instantiate(tmp_clth_up,pos_tmp, tmp_clth_up.transform.rotation);
                // Instantiate appends "(Clone)" to the name; resetting it lets PlayerController's
                // name lookups match the worn child of the same name.
                tmp.name= tmp_clth_up.name;

                // The removal succeeds only on the first pair; later passes find no match. It
                // keeps the decoy drawn below from ever being the doll's item.
                for (int ct = 0; ct < Clothes_Up.Count; ct++)
                {
                    if (doll_script.actual_clothes_up.name == Clothes_Up[ct].name)
                    {
                        print(doll_script.actual_clothes_up.name);
                        Clothes_Up.Remove(Clothes_Up[ct]);
                        break;
                    }
                }
                    // Random.Range with ints excludes the upper bound. Worked example: 5 tops and
                    // 3 pairs leave 4 after the target goes, so draws come from 4, then 3, then 2
                    // entries. The list must hold one decoy per pair, or the draw indexes an empty
                    // list.
                    int val=Random.Range(0,this.Clothes_Up.Count);
                     pos_tmp=Clothes_Up_pos[i+1].position;
                    pos_tmp.y = Clothes_Up[val].transform.position.y;
                     GameObject tmp_1=Instantiate(Clothes_Up[val], pos_tmp, Clothes_Up[val].transform.rotation);
                    tmp_1.name = Clothes_Up[val].name;
                // Drawing without replacement keeps decoys distinct along the track; Start puts the
                // whole list back afterwards.
                Clothes_Up.Remove(Clothes_Up[val]); 
            }         
        }
        ///-----------------clothes Down-------------------
        if (doll_script.actual_clothes_down != null)
        {
            // Same pairing and draw-without-repeats as the tops, using the bottom slots.
            GameObject tmp_clth_down = get_object_by_name(Clothes_Down, doll_script.actual_clothes_down.name);
            for (int i = 0; i < Clothes_Down_pos.Length; i += 2)
            {
                Vector3 pos_tmp = Clothes_Down_pos[i].position;
                pos_tmp.y = tmp_clth_down.transform.position.y;
                GameObject tmp=Instantiate(tmp_clth_down, pos_tmp, tmp_clth_down.transform.rotation);
                tmp.name = tmp_clth_down.name;

                for (int ct = 0; ct < Clothes_Down.Count; ct++)
                {
                    if (doll_script.actual_clothes_down.name == Clothes_Down[ct].name)
                    {
                        print(doll_script.actual_clothes_down.name);
                        Clothes_Down.Remove(Clothes_Down[ct]);
                        break;
                    }
                }

                int val = Random.Range(0, this.Clothes_Down.Count);
                pos_tmp = Clothes_Down_pos[i + 1].position;
                pos_tmp.y = Clothes_Down[val].transform.position.y;
                GameObject tmp_1 = Instantiate(Clothes_Down[ val], pos_tmp, Clothes_Down[val].transform.rotation);
                tmp_1.name = Clothes_Down[val].name;
                Clothes_Down.Remove(Clothes_Down[val]);
            }
        }
        ///-----------------feet-------------------
        if (doll_script.actual_feet != null)
        {
            // Same scheme again for shoes on the feet slots.
            GameObject tmp_fe = get_object_by_name(Feet, doll_script.actual_feet.name);
            for (int i = 0; i < Feet_pos.Length; i += 2)
            {
                Vector3 pos_tmp = Feet_pos[i].position;
                pos_tmp.y = tmp_fe.transform.position.y;
               GameObject tmp=Instantiate(tmp_fe, pos_tmp, tmp_fe.transform.rotation);
                tmp.name = tmp_fe.name;

                for (int ct = 0; ct < Feet.Count; ct++)
                {
                    if (doll_script.actual_feet.name == Feet[ct].name)
                    {
                        print(doll_script.actual_feet.name);
                        Feet.Remove(Feet[ct]);
                        break;
                    }
                }
                int val=Random.Range(0,this.Feet.Count);
                 pos_tmp = Feet_pos[i + 1].position;
                pos_tmp.y = Feet[val].transform.position.y;
                GameObject tmp_1 = Instantiate(Feet[val], pos_tmp, Feet[val].transform.rotation);
                tmp_1.name = Feet[val].name;
                Feet.Remove(Feet[val]);
            }
        }

        // Paint gates: the four branches differ only in which mat_clothes index is the target.
        if (has_color_clothes)
        {
            if(clr_clothes==clothes_color.yellow)
            {
                // Taking the target out before the loop keeps the random draw below from giving
                // both children the same material.
                Material tmp_mat = mat_clothes[0];
                mat_clothes.Remove(tmp_mat);

                for (int i=0;i< paint_pos.Length; i+=2)
                {
                    Vector3 pos_tmp = paint_pos[i].transform.position;
                     pos_tmp.y =paint_clothes.transform.position.y ;       
                    // Gates spawn with identity rotation, unlike clothes pickups, which copy the
                    // prefab rotation.
                    GameObject tmp= Instantiate(paint_clothes, pos_tmp, Quaternion.identity);
                    tmp.transform.GetChild(0).GetComponent<MeshRenderer>().material = tmp_mat;
                    // The tag is the material's name. PlayerController repaints the outfit on tags
                    // such as "pink_paint" and "yellow__paint", so material names must match
                    // defined Unity tags.
                    tmp.transform.GetChild(0).gameObject.tag = tmp_mat.name;

                    // Unlike the clothes decoys, this material is not removed, so the same wrong
                    // colour can come up at several gates.
                    int val= Random.Range(0, mat_clothes.Count);              
                    tmp.transform.GetChild(1).GetComponent<MeshRenderer>().material = mat_clothes[val];
                    tmp.transform.GetChild(1).gameObject.tag = mat_clothes[val].name;
                }
            }
            if (clr_clothes == clothes_color.blue)
            {
                Material tmp_mat = mat_clothes[1];
                mat_clothes.Remove(tmp_mat);


                for (int i = 0; i < paint_pos.Length; i += 2)
                {
                    Vector3 pos_tmp = paint_pos[i].transform.position;

                    pos_tmp.y = paint_clothes.transform.position.y;
                    GameObject tmp = Instantiate(paint_clothes, pos_tmp,Quaternion.identity);
                    tmp.transform.GetChild(0).GetComponent<MeshRenderer>().material = tmp_mat;
                    tmp.transform.GetChild(0).gameObject.tag = tmp_mat.name;

                    int val = Random.Range(0, mat_clothes.Count);               
                    tmp.transform.GetChild(1).GetComponent<MeshRenderer>().material = mat_clothes[val];
                    tmp.transform.GetChild(1).gameObject.tag = mat_clothes[val].name;
                }
            }
            if (clr_clothes == clothes_color.red)
            {
                Material tmp_mat = mat_clothes[2];
                mat_clothes.Remove(tmp_mat);


                for (int i = 0; i < paint_pos.Length; i += 2)
                {
                    Vector3 pos_tmp = paint_pos[i].transform.position;

                    pos_tmp.y = paint_clothes.transform.position.y;
                    GameObject tmp = Instantiate(paint_clothes, pos_tmp, Quaternion.identity);
                    tmp.transform.GetChild(0).GetComponent<MeshRenderer>().material = tmp_mat;
                    tmp.transform.GetChild(0).gameObject.tag = tmp_mat.name;

                    int val = Random.Range(0, mat_clothes.Count);
                    tmp.transform.GetChild(1).GetComponent<MeshRenderer>().material = mat_clothes[val];
                    tmp.transform.GetChild(1).gameObject.tag = mat_clothes[val].name;
                }
            }
            if (clr_clothes == clothes_color.pink)
            {
                Material tmp_mat = mat_clothes[3];
                mat_clothes.Remove(tmp_mat);


                for (int i = 0; i < paint_pos.Length; i += 2)
                {
                    Vector3 pos_tmp = paint_pos[i].transform.position;

                    pos_tmp.y = paint_clothes.transform.position.y;
                    GameObject tmp = Instantiate(paint_clothes, pos_tmp, Quaternion.identity);
                    tmp.transform.GetChild(0).GetComponent<MeshRenderer>().material = tmp_mat;
                    tmp.transform.GetChild(0).gameObject.tag = tmp_mat.name;

                    int val = Random.Range(0, mat_clothes.Count);
                    tmp.transform.GetChild(1).GetComponent<MeshRenderer>().material = mat_clothes[val];
                    tmp.transform.GetChild(1).gameObject.tag = mat_clothes[val].name;
                }
            }
        }


    }

    /// <summary>
    /// Linear search that returns the first entry with an equal name, or null when none matches.
    /// </summary>
    GameObject get_object_by_name(List<GameObject>lst,string name)
    {
        GameObject tmp = null;
        for(int i=0;i<lst.Count;i++)
        {
            if(name==lst[i].name)
            {
                tmp = lst[i];
                break;
            }
        }
        return tmp;
    }




}
