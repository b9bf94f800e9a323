/*
 * Drives aiming and hook flight for the player prefab. While IsAiming, the spinner swings back and
 * forth; a tap switches to flight, and the hook moves along its local up each frame until hook.cs
 * returns it to aiming on a hit. It also sets the colours and character sprite, and holds one
 * spare hook for the ad continue.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Swings the spinner while aiming; a tap fires the hook, which then flies the way it points.
/// </summary>
public class playerController : MonoBehaviour
{
    public bool IsAiming;

    public Transform spiner;
    public Transform hook;

    public GameObject secondHook;

    [Header("Settings")]

    [SerializeField] private Color aimColor;
    [SerializeField] private Color hookColor;
    [SerializeField] private Color waveColor;
    [SerializeField] private SpriteRenderer aim_sprite;
    [SerializeField] private SpriteRenderer hook_sprite;
    [SerializeField] private SpriteRenderer hook2_sprite;
    [SerializeField] private SpriteRenderer wave_sprite;
    [SerializeField] private SpriteRenderer characeter_sprite;
    [SerializeField] private TrailRenderer tr1;
    [SerializeField] private  TrailRenderer tr2;

    public float z;
    public float speed = 60;
    public float hookSpeed = 30;
    public float hookTimer = 10;

    private void OnEnable()
    {
        // When ShopManager.instance exists, the controller disables itself and skips setup.
        if (ShopManager.instance != null) {
            enabled = false;
            return;
        }
        PlayerSetup();
    }
    
    private void Start()
    {
        IsAiming = true;
        hook.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SfxVol", 1);
        secondHook.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SfxVol", 1);
    }

    private void Update()
    {
        if (IsAiming)
        {
            // rotation.z is the quaternion component sin(angle/2), so z reaches ±90 near 80
            // degrees of swing (sin 40° × 140 ≈ 90); the swing then reverses at 100 degrees per
            // second.
            z = spiner.transform.rotation.z * 140;
            if (z >= 90)
                speed = -100;
            else if (z <= -90)
                speed = 100;
            spiner.Rotate(0, 0, speed * Time.deltaTime);
            if (Input.GetMouseButtonDown(0))
            {
                IsAiming = false;
                hook.GetComponent<TrailRenderer>().time = hookTimer;
            }
        }else  {
            // hook.cs destroys the hook on End, so once it is gone this stops moving it.
            if (hook == null)
                return;
            hook.Translate(Vector2.up * hookSpeed * Time.deltaTime);
        }
    }

    public bool HasSecondHook()
    {
        bool state = false;
        
        if (secondHook != null)
            state = true;
        
        return state;
    }

    public void ActivateSecondHook()
    {
        // The spare becomes the active hook and secondHook is cleared, so HasSecondHook turns
        // false and only one continue is ever offered.
        hook = secondHook.transform;
        IsAiming = true;
        secondHook.SetActive(true);
        secondHook = null;
    }

    private void PlayerSetup()
    {
        aim_sprite.gameObject.SetActive(false);
        aim_sprite.color = aimColor;
        hook_sprite.color = hookColor;
        hook2_sprite.color = hookColor;
        wave_sprite.color = waveColor;
        tr1 = transform.GetChild(0).GetChild(0).GetComponent<TrailRenderer>();
        tr2 = transform.GetChild(0).GetChild(1).GetComponent<TrailRenderer>();
        tr1.material.color = hookColor;
        tr2.startColor = hookColor;

        // Sprite path follows the saved "using" id, defaulting to 0; PlayerSpawner loads the same
        // id.
        characeter_sprite.sprite = Resources.Load<Sprite>(string.Format("itemImgs/{0}",PlayerPrefs.GetInt("using",0)));
    }
}
