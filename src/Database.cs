/*
 * Root asset holding sound data, a panel prefab and per-year content; both lookups map AJ1, AJ2
 * and AJ3 to Year01, Year02 and Year03 and throw for any other category.
 */
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(menuName = "Database")]
public class Database : ScriptableObject
{
    public DatabaseSound01 soundData;
    public RectTransform   QuestionPanelPrefab;

    public Data_Year       Year01;
    public Data_Year       Year02;
    public Data_Year       Year03;
    public Data_Year       Year04;

    public void Init()
    {

    }

    public Data_Year GetCurrentYearData()
    {
        // Reads the category from Core.Model, so it needs the Core instance; GetYearData takes the
        // category as an argument instead.
        switch (Core.Model.CurrentCategory) {
            case Category.AJ1:
                return Year01;
            case Category.AJ2:
                return Year02;
            case Category.AJ3:
                return Year03;
            default:
                throw new Exception("Category not found!");
        }
    }
    
    public Data_Year GetYearData(Category category)
    {
        switch (category) {
            case Category.AJ1:
                return Year01;
            case Category.AJ2:
                return Year02;
            case Category.AJ3:
                return Year03;
            default:
                throw new Exception("Category not found!");
        }
    }
}
