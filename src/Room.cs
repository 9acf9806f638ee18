/*
 * Switches between room variants tuned by the radio. Each Dimension is shown only while the
 * frequency lies in its band, and material colours and textures are applied when a band is
 * entered. Distance from the band's centre drives static, grain, chromatic aberration and static
 * sound.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// One frequency band whose RoomRoot is shown while the frequency is within rangeLow to rangeHigh,
/// both inclusive; GrabObject also parents spawned safe contents under it.
/// </summary>
[System.Serializable]
public class Dimension{

    public GameObject RoomRoot;

    public float rangeLow, rangeHigh;

}

public class Room : MonoBehaviour
{
    
    public Radio radio;

    public Dimension[] Dimensions;

    public SpriteRenderer StaticNoise;

    public PostProcessingBehaviour ppb;

    float staticAlpha, distortion;

    public Texture2D floor1;
    public Texture2D floor2;
    public Texture2D floor3;

    public Texture2D wall1;
    public Texture2D wall2;
    public Texture2D wall3;

    public Texture2D pain1;
    public Texture2D pain2;
    public Texture2D pain3;
    public Material floorMat;
    public Material wallMat;
    public Material paintingMaterial;

    public AudioSource StaticSound;

    bool changed;

    /// <summary>
    /// color holds one block of mats.Count colours per dimension, so with 2 materials dimension 1
    /// uses color[2] and color[3].
    /// </summary>
    public System.Collections.Generic.List<Material> mats = new System.Collections.Generic.List<Material>();
    public System.Collections.Generic.List<Color> color = new System.Collections.Generic.List<Color>();

    void Start()
    {
        
    }

    void Update()
    {
        // Each frame starts at full static; a band containing the frequency overwrites this below.
        StaticNoise.color = new Color(255, 255, 255, 255);

        for (int i = 0; i < Dimensions.Length; i++)
        {
            bool Spawn = false;
            // If ranges overlap, several roots stay active and the last matching dimension sets
            // the effects.
            if(radio.Frequency >= Dimensions[i].rangeLow && radio.Frequency <= Dimensions[i].rangeHigh){
                Spawn = true;
            }

            if(Spawn){
                // Colours and textures are applied only when a root turns on, or on the first
                // match while changed is still false.
                if(!Dimensions[i].RoomRoot.activeSelf || !changed){
                    Dimensions[i].RoomRoot.SetActive(true);
                    for (int j = 0; j < mats.Count; j++)
                    {
                        if(color.Count > j + (i * mats.Count)){
                            mats[j].color = color[j + (i * mats.Count)];
                        }
                    }
                    
                    // Textures exist only for dimensions 0 to 2; any other index keeps the
                    // textures set last.
                    if(wallMat != null){
                        if(i == 0){
                            wallMat.mainTexture = wall1;
                        }
                        if(i == 1){
                            wallMat.mainTexture = wall2;
                        }
                        if(i == 2){
                            wallMat.mainTexture = wall3;
                        }
                    }

                    if(floorMat != null){
                        if(i == 0){
                            floorMat.mainTexture = floor1;
                        }
                        if(i == 1){
                            floorMat.mainTexture = floor2;
                        }
                        if(i == 2){
                            floorMat.mainTexture = floor3;
                        }
                    }

                    if(paintingMaterial != null){
                        if(i == 0){
                            paintingMaterial.mainTexture = pain1;
                        }
                        if(i == 1){
                            paintingMaterial.mainTexture = pain2;
                        }
                        if(i == 2){
                            paintingMaterial.mainTexture = pain3;
                        }
                    }
                    

                    changed = true;
                }

                // For range 20 to 40 at frequency 36, dif is 6, so the static alpha targets 0.2
                // and distortion about 0.86.
                float dif = Mathf.Abs(((Dimensions[i].rangeLow + Dimensions[i].rangeHigh) / 2) - radio.Frequency);
                // The static target is 0 within 5 of the centre and full from 10 away, and Lerp by
                // deltaTime * 9 eases toward it.
                staticAlpha = Mathf.Lerp(staticAlpha ,Mathf.Lerp(0, 1, Mathf.InverseLerp(5, 10, dif)), Time.deltaTime * 9);
                distortion = Mathf.Lerp(distortion, Mathf.Lerp(0, 2, Mathf.InverseLerp(3, 10, dif)), Time.deltaTime * 5);
                StaticNoise.color = new Color(255, 255, 255, staticAlpha);

                GrainModel.Settings grainSettings = new GrainModel.Settings();
                // Grain intensity is half the distortion, so it runs from 0 to 1.
                grainSettings.intensity = distortion/2;
                grainSettings.size = 0.3f;


                ChromaticAberrationModel.Settings chromaticSettings = new ChromaticAberrationModel.Settings();
                chromaticSettings.intensity = distortion;

                ppb.profile.chromaticAberration.settings = chromaticSettings;
                ppb.profile.grain.settings = grainSettings;

                // distortion runs from 0 to 2, so volume goes from 0.1 at the centre to 1 far from
                // it.
                StaticSound.volume = Mathf.Lerp(0.1f, 1f, distortion/2);
                
            }else{
                Dimensions[i].RoomRoot.SetActive(false);

                
            }
        }
    }
}
