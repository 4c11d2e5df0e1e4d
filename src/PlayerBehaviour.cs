/*
 * Drives a physics body from input. Update samples the axes each frame, FixedUpdate turns them
 * into impulses, and Jump presses start and stop the jetpack particles.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerBehaviour : MonoBehaviour
{
    // 前後左右への移動
    private float x;
    private float y;
    private float z;
    public float Speed = 1.0f;

    // ジャンプへの移動
    public float JumpSpeed = 5.0f;

    // パーティクル
    public ParticleSystem[] JetpackParticles;

    void Update()
    {
        // カーソルキーの左右を取得
        x = Input.GetAxis("Horizontal");
        // カーソルキーの上下を取得
        z = Input.GetAxis("Vertical");

        // エアリー切り替え(ジャンプボタン押した時の処理)
        if (Input.GetButtonDown("Jump"))
        {
            // 各JetpackPartileをStart
            JetpackParticles.ToList().ForEach(i => i.Play());
        }

        // エアリー切り替え(ジャンプボタン押してない時の処理)
        if (Input.GetButtonUp("Jump"))
        {
            // 各JetpackPartileをStop
            JetpackParticles.ToList().ForEach(i => i.Stop());
        }

        // ゲームオーバー判定
        if (transform.position.x < -5)
        {
            // Dropping behind x = -5 reloads the first scene in the build list, which restarts the
            // game.
            SceneManager.LoadScene(0);
        }
    }

    /// <summary>
    /// Impulses are added on every physics step, so holding a direction or Jump keeps accelerating
    /// the body.
    /// </summary>
    void FixedUpdate()
    {
        // Rigidbodyメソッド呼出
        GetComponent<Rigidbody>().AddForce(new Vector3(x, 0, z) * Speed, ForceMode.Impulse);

        // ジャンプボタン押した時の挙動
        if (Input.GetButton("Jump"))
        {
            // ジャンプ
            GetComponent<Rigidbody>().AddForce(new Vector3(0, 1, 0) * JumpSpeed, ForceMode.Impulse);
        }
    }
}
