/*
 * Adds 1000 points to the GameManager score each time an object tagged Player leaves this gate's
 * trigger.
 */
using UnityEngine;

public class GateScript : MonoBehaviour
{
    private GameManagerScript gmScript;

    void Start()
    {
        //スコア加算メソッドへの参照を取得する
        gmScript = GameObject.Find("GameManager").GetComponent<GameManagerScript>();
    }

    private void OnTriggerExit(Collider other)
    {
        //プレイヤーがゲート通過したらスコアを加算する
        if (other.gameObject.CompareTag("Player"))
        {
            gmScript.AddScore(1000);
        }
    }
}
