/*
 * Spawns a random enemy prefab every rate seconds, starting one second after Start, through
 * InvokeRepeating on AutoCreate; CancleCreate stops it. AutoCreate picks an index from 0 to 5, and
 * EnemyCreate instantiates the matching prefab. The sixth prefab also turns on the volume's Bloom
 * at intensity 0.94 for one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class EnemyCreater : MonoBehaviour
{
    public float x = 4.8f;
    public float rate = 2;
    public GameObject Enemy1;
    public GameObject Enemy2;
    public GameObject Enemy3;
    public GameObject Enemy4;
    public GameObject Enemy5;
    public GameObject Enemy6;
    public Volume volume;
    Bloom bloom;
    private void Start()
    {
       
        StartCreate();

        // This check only logs. Spawning has already started, and Shine uses the assigned volume
        // field rather than the camera's.
        if (Camera.main.GetComponent<Volume>() == null)
        {
            Debug.LogError("主相机没有附加 Volume 组件！");
            return;
        }

    }
    public void AutoCreate()
    {
        // Integer Random.Range excludes 6, so each of the six prefabs is equally likely.
        int index = Random.Range(0, 6);
        EnemyCreate(index);

    }
    public void EnemyCreate(int r)
    {
        Debug.Log(PlayerMove.up_position.y);
        Debug.Log(PlayerMove.down_position.y);

        switch (r)
        {
            case 0:
                Instantiate(Enemy1);
                break;
            case 1:
                Instantiate(Enemy2);
                break;
            case 2:
                Instantiate(Enemy3);
                break;
            case 3:
                Instantiate(Enemy4);
                break;
            case 4:
                Instantiate(Enemy5);
                break;
            case 5:
                Instantiate(Enemy6);
                StartCoroutine(Shine());
                break;
        }
    }
    public void CancleCreate()
    {
        // CancelInvoke and InvokeRepeating match by the method name string, so AutoCreate must
        // keep this name.
        CancelInvoke("AutoCreate");
    }
    public void StartCreate()
    {
        // rate is read once when the repeat starts, so a new rate needs CancleCreate followed by
        // StartCreate.
        InvokeRepeating("AutoCreate", 1.0f, rate);
    }

    IEnumerator Shine()
    {


        if (volume.profile.TryGet<Bloom>(out bloom))
        {
            // 启用 Bloom 效果
            bloom.active = true;
            bloom.intensity.value = 0.94f;
            Debug.Log("Bloom 效果已启用！");
        }
        else
        {
            Debug.LogError("Volume Profile 中没有找到 Bloom 效果！");
        }
        yield return new WaitForSeconds(1);


        // Bloom is looked up again after the wait and switched off. If several Shine coroutines
        // overlap, the first to finish turns it off for all of them.
        if (volume.profile.TryGet<Bloom>(out bloom))
        {
            bloom.active = false;
        }
        else
        {
            Debug.LogError("Volume Profile 中没有找到 Bloom 效果！");
        }
    }
}
