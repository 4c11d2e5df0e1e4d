/*
 * Spawns wall obstacles on a timed loop and keeps the score, which other scripts raise through
 * AddScore. Each score change rewrites the on-screen text. Start launches the endless Wave
 * coroutine once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//コンポーネントの強制
[RequireComponent(typeof(Text))]  // Textオブジェクトを必要とすることを示す。
public class GameManagerScript : MonoBehaviour
{
    public GameObject Wall;

    // スコア表示用テキストUIオブジェクト
    public Text TextScore;

    // スコア
    public int Score = 0;

    private void Start()
    {
        // コルーチンWaveをスタートさせる。
        StartCoroutine(Wave());
    }

    IEnumerator Wave()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            for (int i = 0; i < 10; ++i)
            {
                float ranNum = UnityEngine.Random.Range(0.5f, 4.0f);
                Vector3 pos = new Vector3(20.0f, ranNum, 0.0f);
                Instantiate(Wall, pos, Quaternion.identity);
                yield return new WaitForSeconds(1f);
            }

            // After the tenth wall, the 1 s wait in the loop, these 2 s and the next cycle's
            // opening 1 s leave a 4 s gap before the next batch.
            yield return new WaitForSeconds(2f);
        }
    }

    public void AddScore(int point)
    {
        // スコアポイントを加算
        Score += point;
        UpdateUI();
    }

    private void UpdateUI()
    {
        // スコア数を画面の表示にあわせて更新
        TextScore.text = "スコア: " + Score;
    }
}
