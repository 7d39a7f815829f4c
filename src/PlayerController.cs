/*
 * Drives the runner and the dressing rules. Physics pushes the player forward while game_run is
 * set, and Update clamps x to the lane. OnTriggerEnter reads each pickup's tag and swaps the
 * active child model of the same name. It also handles paint and hair material swaps, and
 * obstacles knock off one item with a half-second trigger cooldown. A finish trigger slides the
 * player into the box, and finish_level compares the worn items with GameController's current
 * doll. It then shows a counting percentage and a win or lose screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Lean.Touch;


public class PlayerController : MonoBehaviour
{
    [Header("-----Hair-----")]
    public GameObject[] Hair;
    [Header("-----clothes UP-----")]
    public GameObject[] Clothes_Up;
    [Header("-----clothes Down-----")]
    public GameObject[] Clothes_Down;
    [Header("-----feet-----")]
    public GameObject[] Feet;
    [Header("-----Head Accessory-----")]
    public GameObject[] Accessory_head;
    [Header("-----Hand Accessory-----")]
    public GameObject[] Accessory_hand;
    [Header("-----Glasses-----")]
    public GameObject[] Glasses;
    [Header("-----Hand other things-----")]
    public GameObject[] Hand_other;

    [Header("-----player-----")]
    Rigidbody rb;
    public Animator anim;
    public float speed_forward;
    public float speed_horizontal;

    /// <summary>
    /// The actual_ fields point at the active child in each category; OnTriggerEnter and
    /// finish_level read and replace them.
    /// </summary>
    public GameObject actual_hair;
    public GameObject actual_clothes_up;
    public GameObject actual_clothes_down;
    public GameObject actual_feet;
    public GameObject actual_accessory_head;
    public GameObject actual_accessory_hand;
    public GameObject actual_glasses;
    public GameObject actual_hand_other;

    /// <summary>
    /// Base layers shown when a top or bottom is lost, or when a one-piece is replaced.
    /// </summary>
    public GameObject cloth_inside_top;
    public GameObject cloth_inside_down;

    public float limit_pos_min;
    public float limit_pos_max;

    public bool active_finish;
    public bool game_run;
    public bool trigger_active;

    public Transform box_finish;
    public TextMeshProUGUI counter;
    public ParticleSystem confetii;
    public ParticleSystem wear_eff;
    public Doll doll_script;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Pressing the right mouse button runs the scoring at once.
    /// </summary>
    void Update()
    {
        if(Input.GetMouseButtonDown(1))
        {
            finish_level();
        }
        if (active_finish)
        {
            Vector3 tmp_vc = box_finish.position;
            tmp_vc.y = transform.position.y;
            // Slides toward the box at 7 units per second while keeping its own height.
            transform.position = Vector3.MoveTowards(transform.position, tmp_vc, 7*Time.deltaTime);

            // Arrival: the player is parented to the box and made kinematic so physics no longer
            // moves it. It then snaps to the box's first child, and the camera is switched to its
            // final mode.
            if (Vector3.Distance(tmp_vc, transform.position) <= 0.1f)
            {
                active_finish = false;
                transform.SetParent(box_finish);
                box_finish.GetComponent<Animator>().Play("box_rotate");
                Quaternion tmp_qt=transform.rotation;
                tmp_qt.y = 180;
                transform.rotation = tmp_qt;
                rb.isKinematic = true;
                transform.position = box_finish.GetChild(0).transform.position;
                anim.Play("idle_player");

                CamFollow tmp_cm = FindObjectOfType<CamFollow>();
                tmp_cm.is_active = false;
                tmp_cm.is_final = true;
                finish_level();
            }
        }

       
        if(game_run)
        {
            // Clamped after physics has run, so sideways drift past limit_pos_min or limit_pos_max
            // is pulled back each frame.
            Vector3 tmp_vc = transform.position;
            tmp_vc.x = Mathf.Clamp(tmp_vc.x, limit_pos_min, limit_pos_max);
            transform.position = tmp_vc;
        }


    }
    private void FixedUpdate()
    {

        // Only z is overridden each physics step; x and y keep whatever physics and other
        // components gave them.
        if (game_run)
            rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, speed_forward);
    }


    private void OnTriggerEnter(Collider other)
    {
        // Closed by trigger_activng_wait after an obstacle hit; every trigger type, pickups
        // included, is ignored during that window.
        if (!trigger_active)
            return;
        if (other.gameObject.tag=="clothes_top")
        {
            wear_eff.Play();
            if (actual_clothes_up!=null)
            {
                actual_clothes_up.SetActive(false);
            }
            // Pickups carry their prefab name without "(Clone)" (GenerateModule resets it), so
            // this finds the worn child of the same name.
            GameObject tmp = get_object_by_name(Clothes_Up, other.name);
            // "outfit" and "party_wear" are one-pieces that replace the bottom too, so the current
            // bottom is hidden.
            if (other.name=="outfit"|| other.name == "party_wear")
            {
                actual_clothes_down.SetActive(false);
            }
            // The worn model takes the pickup's colour; finish_level later compares material
            // names, so colour matters to the score.
            tmp.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.GetComponent<MeshRenderer>().sharedMaterial;
            tmp.SetActive(true);

            actual_clothes_up = tmp;
            Destroy(other.gameObject); 
        }

        else if (other.gameObject.tag == "clothes_down")
        {
            wear_eff.Play();
            // A bottom cannot be worn over a one-piece, so the top falls back to the inner layer
            // first.
            if (actual_clothes_up.name=="outfit" || actual_clothes_up.name == "party_wear")
            {
                actual_clothes_up.SetActive(false);
                actual_clothes_up = cloth_inside_top;
                cloth_inside_top.SetActive(true);
            }
            if (actual_clothes_down != null)
            {
                actual_clothes_down.SetActive(false);
            }
            GameObject tmp = get_object_by_name(Clothes_Down, other.name);
            print(tmp);
            print(other.name);
            tmp.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.GetComponent<MeshRenderer>().sharedMaterial;
            tmp.SetActive(true);
            actual_clothes_down = tmp;
            Destroy(other.gameObject);
        }

        else if (other.gameObject.tag == "feet")
        {
            wear_eff.Play();
            if (actual_feet != null)
            {
                actual_feet.SetActive(false);
            }
            GameObject tmp = get_object_by_name(Feet, other.name);
            tmp.SetActive(true);
            actual_feet = tmp;
            Destroy(other.gameObject);
        }

        // Not chained to the clothes branches above; the material is applied to both top and
        // bottom, so both must be set.
        if (other.gameObject.tag == "pink_paint")
        {
            wear_eff.Play();
            actual_clothes_up.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.gameObject.GetComponent<MeshRenderer>().sharedMaterial;
            actual_clothes_down.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.gameObject.GetComponent<MeshRenderer>().sharedMaterial;
        }

        if (other.gameObject.tag == "yellow__paint")
        {
            wear_eff.Play();
            actual_clothes_up.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.gameObject.GetComponent<MeshRenderer>().sharedMaterial;
            actual_clothes_down.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.gameObject.GetComponent<MeshRenderer>().sharedMaterial;
        }

        // Centres x and switches off steering and forward drive, then hands over to the slide in
        // Update.
        if (other.gameObject.tag=="finish" )
        {
            Vector3 tmp_vc = transform.position;
            tmp_vc.x = 0;
            transform.position = tmp_vc;
            GetComponent<LeanMultiUpdate>().enabled = false;
            game_run = false;
            active_finish = true;          
        }



        if (other.gameObject.tag == "obstacle")
        {
            // Starts the cooldown; this call has already passed the trigger_active check, so the
            // rest of this hit still runs.
            StartCoroutine(trigger_activng_wait());
            // Only one item is lost per hit, checked in order: hand item, top unless "braw",
            // bottom unless "panty", then shoes.
            if (actual_hand_other != null)
            {
                GameObject tmp = get_object_by_name(Hand_other, actual_hand_other.name);
                actual_hand_other.SetActive(false);
                actual_hand_other = null;
                tmp.GetComponent<Rigidbody>().isKinematic = false;
                // Impulse (0,4,-4)*0.25 = (0,1,-1): up and back against the run direction; the
                // object is destroyed after 5 seconds.
                tmp.GetComponent<Rigidbody>().AddForce(new Vector3(0, 4, -4) * 0.25f, ForceMode.Impulse);
                Destroy(tmp, 5);
            }

            else if (actual_clothes_up!=null&& actual_clothes_up.name!="braw")
            {
                // Losing a one-piece also exposes the bottom, so the inner bottom becomes the worn
                // bottom.
                if (actual_clothes_up.name == "outfit" || actual_clothes_up.name == "party_wear")
                {
                    cloth_inside_down.SetActive(true);
                    actual_clothes_down = cloth_inside_down;
                }
                GenerateModule tmp_module= FindObjectOfType<GenerateModule>();
                // The dropped copy comes from the generator's list of the item's prefabs.
                GameObject tmp= get_object_by_name_in_generate(tmp_module.Clothes_Up, actual_clothes_up.name);
                print(tmp);
                
                actual_clothes_up.SetActive(false);
                cloth_inside_top.SetActive(true);
                actual_clothes_up = cloth_inside_top;
                GameObject tmp_1 =Instantiate(tmp, transform.position,tmp.transform.rotation);
                tmp_1.GetComponent<Rigidbody>().isKinematic = false;
                // Impulse works out to (0,1.25,-1.25), a little stronger than the other drops.
                tmp_1.GetComponent<Rigidbody>().AddForce(new Vector3(0,5,-5)*0.25f, ForceMode.Impulse);
                Destroy(tmp_1, 5);
            }
            else if (actual_clothes_down != null && actual_clothes_down.name != "panty")
            {
                GenerateModule tmp_module = FindObjectOfType<GenerateModule>();
                GameObject tmp = get_object_by_name_in_generate(tmp_module.Clothes_Down, actual_clothes_down.name);
                print(tmp);

                actual_clothes_down.SetActive(false);
                cloth_inside_down.SetActive(true);
                actual_clothes_down = cloth_inside_down;
                GameObject tmp_1 = Instantiate(tmp, transform.position, tmp.transform.rotation);
                tmp_1.GetComponent<Rigidbody>().isKinematic = false;
                tmp_1.GetComponent<Rigidbody>().AddForce(new Vector3(0, 4, -4)*0.25f, ForceMode.Impulse);
                Destroy(tmp_1, 5);
            }
            else if (actual_feet != null)
            {
                GenerateModule tmp_module = FindObjectOfType<GenerateModule>();
                GameObject tmp = get_object_by_name_in_generate(tmp_module.Feet, actual_feet.name);
                print(tmp);

                actual_feet.SetActive(false);
                actual_feet = null;
                GameObject tmp_1 = Instantiate(tmp, transform.position, tmp.transform.rotation);
                tmp_1.GetComponent<Rigidbody>().isKinematic = false;
                tmp_1.GetComponent<Rigidbody>().AddForce(new Vector3(0, 4, -4) * 0.25f, ForceMode.Impulse);
                Destroy(tmp_1, 5);
            }

        }

        // Hair tags only recolour the existing hair model; the hair model itself is never swapped.
        if (other.gameObject.tag == "red_hair")
        {
            wear_eff.Play();
            actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.GetComponent<MeshRenderer>().sharedMaterial;
        }
        else if(other.gameObject.tag == "blue_hair")
        {
            wear_eff.Play();
            actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial = other.GetComponent<MeshRenderer>().sharedMaterial;
        }

    }

    /// <summary>
    /// Deactivates every entry of the array.
    /// </summary>
    void hide_all_in_list(GameObject[] lst)
    {
        for(int i=0;i<lst.Length;i++)
        {
            lst[i].SetActive(false);
        }

    }


    /// <summary>
    /// Returns the first entry with an equal name, or null, which the callers then dereference.
    /// </summary>
    GameObject get_object_by_name(GameObject[] lst, string name)
    {
        GameObject tmp = null;
        for (int i = 0; i < lst.Length; i++)
        {
            if (lst[i].name==name)
            {
                tmp = lst[i];
                break;
            }
        }
        return tmp;
    }


    /// <summary>
    /// Same lookup as get_object_by_name, but over GenerateModule's List fields.
    /// </summary>
    GameObject get_object_by_name_in_generate(List<GameObject> lst, string name)
    {
        GameObject tmp = null;
        for (int i = 0; i < lst.Count; i++)
        {
            if (lst[i].name == name)
            {
                tmp = lst[i];
                break;
            }
        }
        return tmp;
    }


    IEnumerator counter_wait(int nbr,Color clr)
    {
        yield return new WaitForSeconds(1);
        counter.gameObject.SetActive(true);

        // Counts from 0 through nbr inclusive, one step every 0.025 s after a 1 s delay; nbr 75
        // gives 76 steps, about 1.9 s.
        for (int i=0;i<nbr+1;i++)
        {
            yield return new WaitForSeconds(0.025f);
            counter.text = i + " %";
        }
    }

    void finish_level()
    {
        GameController tmp_cnt = FindObjectOfType<GameController>();
        // The doll to match is GameController's current doll, not any Doll reference set before
        // this call.
        doll_script = tmp_cnt.dolls[tmp_cnt.actual_doll];
        int scr = 0;
        // Hair counts only when both use the same material instance, since this compares
        // references rather than names.
        if (actual_hair != null && actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial == doll_script.actual_hair.GetComponent<SkinnedMeshRenderer>().sharedMaterial)
        {
            print("zz0");
            scr++;
        }
        if (actual_clothes_up != null && actual_clothes_up.name == doll_script.actual_clothes_up.name && actual_clothes_up.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name == doll_script.actual_clothes_up.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name)
        {
            // A matching one-piece counts as two points because it covers the top and the bottom.
            if (actual_clothes_up.name == "outfit" || actual_clothes_up.name == "party_wear")
                scr += 2;
            else
                scr++;
            print("zz1");
        }
        // The extra truthiness check skips bottoms when the doll has none, as with a one-piece
        // doll.
        if (actual_clothes_down != null && doll_script.actual_clothes_down && actual_clothes_down.name == doll_script.actual_clothes_down.name && actual_clothes_down.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name == doll_script.actual_clothes_down.GetComponent<SkinnedMeshRenderer>().sharedMaterial.name)
        {
            print("zz2");
            scr++;
        }
        if (actual_feet != null && actual_feet.name == doll_script.actual_feet.name)
        {
            print("zz3");
            scr++;
        }
 
      
        // Score maps to the shown percentage and result: 0, 1 and 2 lose at 0, 25 and 50 %; 3 and
        // 4 win at 75 and 100 %. For example, a matching one-piece (2) plus matching shoes (1)
        // gives 3, a win.
        if (scr==0)
        {
            Color tmpclr = new Color(250, 35, 00);
            StartCoroutine(counter_wait(0,tmpclr));
            UiManager.instance.show_lose();
        }
        else if (scr == 1)
        {        
            Color tmpclr = new Color(250, 77, 49);          
            StartCoroutine(counter_wait(25, tmpclr));
            UiManager.instance.show_lose();
        }
        else if(scr==2)
        {       
            Color tmpclr = new Color(250, 130, 49);         
            StartCoroutine(counter_wait(50, tmpclr));
            UiManager.instance.show_lose();
        }
        else if (scr ==3)
        {    
            Color tmpclr = new Color(250, 228, 49);          
            StartCoroutine(counter_wait(75, tmpclr));
            confetii.Play();
            UiManager.instance.show_win();
        }
        else if (scr == 4)
        {       
            Color tmpclr = new Color(255, 0, 255);          
            StartCoroutine(counter_wait(100,tmpclr));
            confetii.Play();
            UiManager.instance.show_win();
        }

    }

    /// <summary>
    /// One obstacle's colliders can fire several triggers; the half-second window keeps a single
    /// hit from stripping more than one item.
    /// </summary>
    IEnumerator trigger_activng_wait()
    {
        // WaitForSeconds counts scaled game time, so the window is 0.5 s of game time.
        trigger_active = false;
        yield return new WaitForSeconds(0.5f);
        trigger_active = true;
    }

}
