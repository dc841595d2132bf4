using UnityEngine;

namespace Alice.View.GvgBattle
{
    /**
     * @brief 回転する世界クラス
     * @class BackTimerRotate
     * @extends MonoBehaviour
     */
    public class BackTimerRotate : MonoBehaviour
    {
        /// <summary>
        /// Degrees per second; negative values turn the other way, and zero keeps it still.
        /// </summary>
        public float speed = 0.0f;//1秒あたりの回転角度
        Vector3 rotationEuler;//回転情報を扱う変数
        
        /**
         * @brief 描画処理
         */
        void Update()
        {
            // Scaling by deltaTime makes the turn rate independent of frame rate, for example 90
            // at 30 fps adds 3 degrees per frame.
            rotationEuler += Vector3.forward * speed * Time.deltaTime;//オブジェクトの角度を変数rotationEulerにどんどん足していく
            transform.rotation = Quaternion.Euler(rotationEuler);//オブジェクトの角度にrotationEulerを入れる
        }

    }
}
