/*
 * On START_GAME, places three ruin platform prefabs under the STAGE object at fixed heights,
 * mirrors those on the left, and spawns bushes at each one.
 */
using UnityEngine;
using Tasks;
using Social;

public class RuinPlatformManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

        Singleton<EventManager>.Instance.AddEventListener(GameEvent.START_GAME, startGame);
    }

    void OnDestroy()
    {
        if (Singleton<EventManager>.exists)
        {
            Singleton<EventManager>.Instance.RemoveEventListener(GameEvent.START_GAME, startGame);
        }
    }

    void startGame(EventData e)
    {
        placePlatform(37, -4, 1);
        placePlatform(130, 4, 2);
        placePlatform(180, -4, 1);
    }
    void placePlatform(float y, float x, int platNum)
    {
        GameObject stage = GameObject.Find(Constants.STAGE);

        // The prefab name is RUIN_PLATFORM with platNum appended, so 1 and 2 choose different
        // prefabs.
        GameObject platform = Singleton<ResourceManager>.Instance.InstantiateByName(Constants.RUIN_PLATFORM + platNum, Vector3.zero, stage);
        Vector3 platPosition = new Vector3();
        // Turns the world height into a stage-local one: with the stage at y = 10, a y of 37 gives
        // 27.
        platPosition.y = y - stage.transform.position.y;
        platPosition.z = 5;
        platPosition.x = x;
        // Negative x flips the scale so the platform faces the other way.
        if (platPosition.x < 0)
        {
            Vector3 scale = platform.transform.localScale;
            scale.x *= -1;
            platform.transform.localScale = scale;
        }
        platform.transform.localPosition = platPosition;
        // Spawned after positioning so the bushes take the platform's final world position.
        Singleton<ResourceManager>.Instance.InstantiateByName(Constants.BUSHES_FORE, platform.transform.position, stage);
        platform.transform.localRotation = new Quaternion();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
