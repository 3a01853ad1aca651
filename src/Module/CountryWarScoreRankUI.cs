/*
 * Window showing country-war score rankings in two grids: the player's camp and everyone else.
 * Data is requested on Start and on later enables. When MainPlayer raises the rank event,
 * UpdateInfo walks the rank entries, reusing pooled rows or cloning the hidden template into the
 * right grid. It then hides leftover rows and asks both grids to reposition.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Module
{
    namespace UICtrl
    {
        public class   CountryWarScoreRankUI : MonoBehaviour
            {
                public CountryWarScoreRankItem itemTpl;

                public UIGrid myGrid;
                public UIGrid enemGrid;

                /// <summary>
                /// Set in Start, so the first OnEnable, which runs before Start, does not repeat
                /// Start's request.
                /// </summary>
                bool _started;
                /// <summary>
                /// Row pools, one per grid. Rows are only ever added, and rows beyond the current
                /// count are hidden.
                /// </summary>
                List<CountryWarScoreRankItem> myItemList = new List<CountryWarScoreRankItem>();
                List<CountryWarScoreRankItem> enemyItemList = new List<CountryWarScoreRankItem>();


                void Awake()
                {
                    // The template stays hidden; its clones are shown by UpdateInfo after being
                    // filled.
                    itemTpl.gameObject.SetActive(false);
                    MainPlayer.OnEventCountryWarRank += UpdateInfo;
                }
                void Start()
                {
                    _started = true;
                    MainPlayer.Instance.RequestCountryWarScoreRank();
                }
                void OnDestroy()
                {
                    MainPlayer.OnEventCountryWarRank -= UpdateInfo;
                }
                void OnEnable()
                {
                    if (_started)
                        MainPlayer.Instance.RequestCountryWarScoreRank();
                }

                void UpdateInfo()
                {
                    int myIndex = 0;
                    int enemyIndex = 0;
                    CountryWarScoreRankItem item;
                    // Ranks come from position within each camp group in enumeration order, so the
                    // enumerator's order decides the displayed rank.
                    foreach (CountryWarRankInfo info in MainPlayer.Instance.GetCountryWarRankEnumerator())
                    {
                        if (info.camp == MainPlayer.Instance.Camp)
                        {
                            if (myIndex < myItemList.Count)
                            {
                                item = myItemList[myIndex];
                            }
                            else
                            {
                                // Pools grow on demand: with 3 pooled rows, the 4th own-camp entry
                                // clones a new row that becomes index 3.
                                item = CreatRankItem(myGrid); 
                                
                                myItemList.Add(item);
                            }
                            item.SetCountryWarRankInfo(myIndex, info);
                            item.gameObject.SetActive(true);
                            myIndex++;
                        }
                        else
                        {
                            if (enemyIndex < enemyItemList.Count)
                            {
                                item = enemyItemList[enemyIndex];
                            }
                            else
                            {
                                item = CreatRankItem(enemGrid);
                                enemyItemList.Add(item);
                            }
                            item.SetCountryWarRankInfo(enemyIndex, info);
                            item.gameObject.SetActive(true);
                            enemyIndex++;
                        }
                    }

                    // Rows past the last filled index are hidden, so a shorter list does not show
                    // stale entries.
                    for (; myIndex < myItemList.Count; ++myIndex)
                    {
                        myItemList[myIndex].gameObject.SetActive(false);
                    }
                    for (; enemyIndex < enemyItemList.Count; ++enemyIndex)
                    {
                        enemyItemList[enemyIndex].gameObject.SetActive(false);
                    }

                    // Repositioning lets both grids lay out the rows just shown or hidden.
                    myGrid.repositionNow = true;
                    enemGrid.repositionNow = true;
                }

                CountryWarScoreRankItem CreatRankItem(UIGrid grid)
                {
                    

                    GameObject go = UnityEngine.Object.Instantiate(itemTpl.gameObject, grid.transform.position, grid.transform.rotation) as GameObject;
                    // The clone is parented to the grid after instantiation, then its scale and
                    // local position are reset so it sits in grid space at unit scale.
                    go.transform.parent = grid.transform;
                    go.transform.localScale = new Vector3(1f, 1f, 1f);
                    go.transform.localPosition = Vector3.zero;
                    CountryWarScoreRankItem item = go.GetComponent<CountryWarScoreRankItem>();
                    return item;
                }

                void Close()
                {
                    gameObject.SetActive(false);
                }


                public static void OpenUI()
                {
                    WindowControl.ShowWindowWithCheckCoExist((int)EWindow.WINDOW_COUNTRY_WAR_SCORE_RANK);
                }
            }
    }
}
