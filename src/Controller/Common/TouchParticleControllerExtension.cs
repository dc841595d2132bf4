/*
 * While enabled through SetActiveTouchParticle, spawns the touch particle prefab in front of the
 * particle camera on each left click. Only the latest instance is kept, and it is destroyed once
 * its particle system has finished.
 */
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.Common{
public class TouchParticleControllerExtension   : SingletonMonoBehaviour<TouchParticleControllerExtension> {
    
	[SerializeField]
	GameObject       touchParticlePrefab;
	[SerializeField]
	Camera           touchParticleCamera;

    ParticleSystem   touchParticle;
    bool             isShowTouchParticle;

    public void SetActiveTouchParticle( bool isShowTouchParticle )
    {
        this.isShowTouchParticle = isShowTouchParticle;
    }

    void Update()
    {
        if( !isShowTouchParticle ){
            return;
        }

        // 入力(0:左ボタン, 1:右ボタン, 2:真ん中ボタン )
        if (Input.GetMouseButtonDown(0))
        {
            // マウスのグローバル座標をビュー座標から画面座標に変換
            Vector3 screenPoint = touchParticleCamera.ScreenToWorldPoint(Input.mousePosition + touchParticleCamera.transform.forward * 10 );

            if( touchParticle != null ){
                DestroyObject( touchParticle.gameObject );    
            }

            GameObject go = Instantiate( touchParticlePrefab , screenPoint , Quaternion.identity );
            
            touchParticle = go.GetComponent<ParticleSystem>();
        }

        if( touchParticle != null && !touchParticle.IsAlive() ){
            DestroyObject( touchParticle.gameObject );    
        }
    }

}
}
