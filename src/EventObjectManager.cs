/*
 * Keeps a navigation layer mask in step with the map's obstacle buildings, which are objects
 * tagged EventObject and named by number. init builds the gates array, puts gates 0–29 in their
 * initial pose without animation, and then toggles those whose World map state is nonzero. After
 * that, each World.MapStateChanged event toggles one gate through the static instance. Any change
 * to mapNavLayerMask raises OnEventMapNavMaskChanged with the new mask.
 */
using System;
using UnityEngine;

/* 地图建筑物管理类
 * 
 * 
 *地图有障碍的建筑物预设，统一放到WorldResources/EventObject文件夹下，
 * 预设是以地图为根目录做子节点，以建筑物的编号为命名做子节点，
 * 命名时需要注意：
*建筑物的动作名称：$(建筑物名称)_open，$(建筑物名称)_close， open 是开门动画， close是反向动画
*开始打开建筑物的时候，就是播放$(建筑物名称)_close的动画。
*而默认开始时，是播放$(建筑物名称)_open的动画。



 * 需要编辑预设确定障碍状态
 * 
 * */


public class EventObjectManager : MonoBehaviour
{
    public static EventObjectManager instance;
    public GameObject[] gates = null;

    private int mapNavLayerMask_;
    public int mapNavLayerMask
    {
        get { return mapNavLayerMask_; }
        set
        {
            if (mapNavLayerMask_ != value)
            {
                mapNavLayerMask_ = value;
                ChangeMapNavMask();
            }
        }
    }

    public event Action<int> OnEventMapNavMaskChanged;

    /// <summary>
    /// Writes the backing field directly, so setting the default mask raises no event; only later
    /// gate changes do.
    /// </summary>
    public void init()
    {
        // 路点Layer添加默认Layer
        mapNavLayerMask_ = ObjectNavLayer.getDefaultMask();
        SetAllEventObject();
    }

    public void ChangeMapNavMask()
    {
        if (OnEventMapNavMaskChanged != null)
        {
            OnEventMapNavMaskChanged(mapNavLayerMask_);
        }
    }

    //通知事件
    private static void OnMapStateChanged(int index, int state)
    {
        // Events that arrive while no manager exists are dropped, since OnDestroy clears instance.
        // Each event toggles the gate whatever state value it carries.
        if (instance)
        {
            instance.ChangeGateState(index);
        }
    }

    void Awake()
    {
        instance = this;

        World.MapStateChanged += OnMapStateChanged;
    }

    void OnDestroy()
    {
        World.MapStateChanged -= OnMapStateChanged;
        instance = null;
    }

    private void SetAllEventObject()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("EventObject");
        // The array starts at the object count and grows to the largest number plus one. E.g.
        // objects named 2 and 7 give length 8, with null slots at 0, 1 and 3–6 that the index
        // checks skip.
        gates = new GameObject[gos.Length];

        //放入数组
        foreach (GameObject go in gos)
        {
            int number;
            if (int.TryParse(go.name, out number) && number >= 0)
            {
                // Gate names must be non-negative numbers; the array grows to hold a larger number.
                if (number >= gates.Length)
                {
                    Array.Resize(ref gates, number + 1);
                }
                gates[number] = go;
            }
            else
            {
                Debug.Log("event object 名称编号错误: " + go.name);
            }
        }

        // 先打开每个拆分建筑物的第一段，提供寻路空间
        for (int i = 0; i < 30; ++i)
        {
            SetGateState(i, true);
        }

        for (int i = 0; i < 30; ++i)
        {
            if (World.GetMapState(i) != 0)
            {
                // 关闭需要打开的门，设置寻路
                SetGateState(i, false);
            }
        }
    }

    private void ChangeGateState(int vIndex)
    {
        if (vIndex < gates.Length && gates[vIndex])
        {
            //针对没有阻挡状态的EventObject做特殊处理
            ObjectNavLayer navlayer = gates[vIndex].GetComponent<ObjectNavLayer>();
            if (navlayer == null)
            {
                return;
            }

            SetGateState(vIndex, false);
        }
    }

    private void SetGateState(int vIndex, bool isinit)
    {
        if (vIndex < gates.Length && gates[vIndex])
        {
            //针对没有阻挡状态的EventObject做特殊处理
            ObjectNavLayer navlayer = gates[vIndex].GetComponent<ObjectNavLayer>();
            if (navlayer == null)
            {
                return;
            }

            string aniName;
            // When layerSwitch is set, each child's "<childname>_close" clip is used; when it is
            // clear, "_open" is used.
            if (navlayer.layerSwitch)
            {
                aniName = "_close";
            }
            else
            {
                aniName = "_open";
            }

            // In init mode, the layer is added only when layerSwitch is set, and the flag is kept.
            // A toggle removes the layer when the flag is set or adds it when clear, then flips
            // the flag. E.g. a gate with layerSwitch true, toggled once, loses its layer and ends
            // with the flag false.
            if (isinit)
            {
                // 固定动作，不需要有动画效果
                if (navlayer.layerSwitch)
                {
                    mapNavLayerMask = ObjectNavLayer.addLayer(mapNavLayerMask_, navlayer.NavLayer);
                }
            }
            else
            {
                // 有动作效果
                if (navlayer.layerSwitch)
                {
                    mapNavLayerMask = ObjectNavLayer.delLayer(mapNavLayerMask_, navlayer.NavLayer);
                }
                else
                {
                    mapNavLayerMask = ObjectNavLayer.addLayer(mapNavLayerMask_, navlayer.NavLayer);
                }
            }

            bool isplayaction = false;
            XYClientCommon.ForEachChildren(gates[vIndex], (childGO) =>
            {
                Animation childAni = childGO.animation;
                if (!childAni)
                {
                    return;
                }

                childAni.Stop();
                string childAniName = childGO.name + aniName;

                if (childAni[childAniName])
                {
                    isplayaction = true;

                    // In init mode, the clip's first frame is sampled at full weight and the clip
                    // is disabled again, snapping the child to that pose. A toggle plays the clip
                    // with ClampForever, so it holds its last frame.
                    if (isinit)
                    {
                        childAni[childAniName].weight = 1;
                        childAni[childAniName].time = 0;

                        childAni[childAniName].enabled = true;
                        childAni.Sample();
                        childAni[childAniName].enabled = false;
                    }
                    else
                    {
                        childAni[childAniName].wrapMode = WrapMode.ClampForever;
                        childAni.Play(childAniName);
                    }
                }
            }, true);

            if (!isinit)
            {
                navlayer.layerSwitch = !navlayer.layerSwitch;

                // When no child has the clip, the children are shown or hidden instead: each is
                // active only while the flipped layerSwitch is false.
                if (!isplayaction)
                {
                    XYClientCommon.ForEachChildren(gates[vIndex],(childGO) =>
                    {
                        childGO.SetActive(!navlayer.layerSwitch);
                    }, true);
                }
            }
        }
    }
}
