using UnityEngine;

public class WallBehaviour : MonoBehaviour
{
    private GameManagerScript gmScript;

    // Use this for initialization
    void Start()
    {
        //スコア加算メソッドへの参照を取得する
        gmScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        // The wall moves 0.08 per frame, so its speed depends on frame rate. It takes 1500 frames
        // to go from x = 20 to x = -100.
        transform.position = new Vector3(transform.position.x - 0.08f, transform.position.y, transform.position.z);

        //1フレームごとにスコアが1加算される
        gmScript.AddScore(1);

        if (transform.position.x < -100)
        {
            Debug.Log("Delete wall");
            Destroy(gameObject);
        }
    }
}
