/*
 * Picks the textures for each level button of one world on the level-select screen from saved
 * progress. Start reads the last level recorded for the world from PlayerPrefs, then visits every
 * child GUITexture that carries a LevelCheck and gives it a basic and a hover texture. The next
 * playable level and the locked ones get the plain pair, while passed levels get one of the pairs
 * Basic0 to Basic3, chosen by comparing that level's saved acorn count with three thresholds in
 * LevelPerfectData on the Manager-tagged object. When a threshold is met it also writes 1 into the
 * matching Stars entries, so code reading Stars depends on this having run.
 */
using UnityEngine;

public class GUILevelsTextureAssign : MonoBehaviour
{

    /// <summary>
    /// Plain pair used both for the next playable level and for every level beyond it.
    /// </summary>
    public Texture Basic;
    public Texture Hover;
    /// <summary>
    /// Pair for a passed level whose acorn count is below all three thresholds; pairs 1 to 3 follow
    /// the number of thresholds met.
    /// </summary>
    public Texture Basic0;
    public Texture Hover0;
    public Texture Basic1;
    public Texture Hover1;
    public Texture Basic2;
    public Texture Hover2;
    public Texture Basic3;
    public Texture Hover3;
    public Texture BasicLock;
    public Texture HoverLock;

    /// <summary>
    /// WorldName is a 1-based world number, used as written in PlayerPrefs keys and, minus one, as
    /// the first index into the LevelPerfectData arrays.
    /// </summary>
    public int WorldName, MaxLevel=16;

    // Use this for initialization
    void Start()
    {
        // The stored value is taken as the last level passed in this world, so the one after it is
        // playable; a missing key reads as 0, which gives LevelMax 1 on a fresh save.
        int LevelMax = PlayerPrefs.GetInt("World"+WorldName.ToString()) + 1;
        // Includes this object's own GUITexture; entries without LevelCheck are left untouched.
        GUITexture[] ListTextures= transform.GetComponentsInChildren<GUITexture>();
        foreach (GUITexture _texture in ListTextures)
        {
            if (_texture.gameObject.GetComponent<LevelCheck>() != null)
            {
                // Each matching object must also carry ClicOnGUITexture, whose textures are kept
                // in step with the displayed one so that hover swaps use the same pair.
                if ((_texture.gameObject.GetComponent<LevelCheck>().Level > LevelMax))
                {
                        _texture.gameObject.GetComponent<GUITexture>().texture = Basic;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover;

                }
                else
                    if (_texture.gameObject.GetComponent<LevelCheck>().Level == LevelMax)
                    {
                        // The next playable level gets the same plain pair as the levels beyond
                        // it.
                        _texture.gameObject.GetComponent<GUITexture>().texture = Basic;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover;
                    }
                    else
                        if (PlayerPrefs.GetInt("World" + WorldName + _texture.gameObject.GetComponent<LevelCheck>().Level.ToString() + "Acorn") >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[WorldName-1][2][_texture.gameObject.GetComponent<LevelCheck>().Level-1])
                        {
                            // Thresholds are tested from index 2 down, so the highest one met
                            // wins. For example, world 2 level 5 reads the key "World25Acorn";
                            // with thresholds 3, 5 and 7 and 6 acorns stored, the index-2 test
                            // fails and the index-1 test selects Basic2.
                            _texture.gameObject.GetComponent<GUITexture>().texture = Basic3;
                            _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic3;
                            _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover3;
                            // Meeting the top threshold marks all three stars for the level;
                            // entries are only ever set to 1 here, never cleared.
                            GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][0][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                            GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][1][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                            GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][2][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                        }                        
                        else
                            if (PlayerPrefs.GetInt("World" + WorldName + _texture.gameObject.GetComponent<LevelCheck>().Level.ToString() + "Acorn") >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[WorldName - 1][1][_texture.gameObject.GetComponent<LevelCheck>().Level - 1])
                            {
                                _texture.gameObject.GetComponent<GUITexture>().texture = Basic2;
                                _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic2;
                                _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover2;
                                // The second tier marks stars 0 and 1.
                                GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][0][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                                GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][1][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                            }          
                            else
                                if (PlayerPrefs.GetInt("World" + WorldName + _texture.gameObject.GetComponent<LevelCheck>().Level.ToString() + "Acorn") >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[WorldName - 1][0][_texture.gameObject.GetComponent<LevelCheck>().Level - 1])
                                {
                                    _texture.gameObject.GetComponent<GUITexture>().texture = Basic1;
                                    _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic1;
                                    _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover1;
                                    // The first tier marks star 0 only.
                                    GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[WorldName - 1][0][_texture.gameObject.GetComponent<LevelCheck>().Level - 1] = 1;
                                }                                
                    else
                    {
                        // Reached when the count is below the index-0 threshold; this else pairs
                        // with the nearest if, the index-0 test, whatever the indentation
                        // suggests.
                        _texture.gameObject.GetComponent<GUITexture>().texture = Basic0;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().BasicTexture = Basic0;
                        _texture.gameObject.GetComponent<ClicOnGUITexture>().HoverTexture = Hover0;
                    }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


}
