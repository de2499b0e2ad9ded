/*
 * Computes per-character stats from a character index and level, using four switch-based tables,
 * and publishes itself through a static field set in Start. Each table picks a fixed row by index,
 * adds a linear level bonus to a base damage, and packs the row into a new float array. Array
 * length and element order differ between tables, so callers must read the result by the layout of
 * the table they called. An index with no matching case falls through the switch and yields an
 * array of zeros.
 */
using UnityEngine;

public class DataBaseScript : MonoBehaviour
{
    public static DataBaseScript instance;

    void Start()
    {
        // Keeps this object alive across scene loads; instance is only set once Start has run, so
        // a read from another object's Awake can still find it null.
        DontDestroyOnLoad(this);
        instance = this;
    }

    /// <summary>
    /// Returns {damage, delay, price, target}: damage is a base plus level times a per-row step,
    /// and the other three values are fixed per row. Example: charnum 4, charlv 3 gives 195 + 3*20
    /// = 255 damage, 1.5 delay, 8 price and target 3.
    /// </summary>
    public float[] DataGet_W1(int charnum, int charlv)
    {
        float damage = 0;
        float delay = 0;
        float price = 0;
        float target = 0;

        // Only indices 0 to 6 are handled; any other value, including a negative one, leaves every
        // field at 0.
        switch (charnum)
        {
            case 0:
                damage = 10 + (charlv * 1);
                delay = 0.24f;
                price = 20;
                target = 0;
                break;

            case 1:
                damage = 15 + (charlv * 1);
                delay = 0.28f;
                price = 25;
                target = 0;
                break;

            case 2:
                damage = 15 + (charlv * 1);
                delay = 1f;
                price = 8;
                target = 1;
                break;

            case 3:
                damage = 20 + (charlv * 2);
                delay = 0.15f;
                price = 45;
                target = 0;
                break;

            case 4:
                damage = 195 + (charlv * 20);
                delay = 1.5f;
                price = 8;
                target = 3;
                break;

            case 5:
                damage = 30 + (charlv * 3);
                delay = 0.2f;
                price = 60;
                target = 0;
                break;

            case 6:
                damage = 225 + (charlv * 22);
                delay = 1.5f;
                price = 7;
                target = 2;
                break;
        }

        // A new array is built on every call, so a caller that changes it does not affect later
        // results.
        return new float[] { damage, delay, price, target };
    }

    /// <summary>
    /// Uses the same four-slot layout as DataGet_W1, but only indices 0 to 3 exist and every row
    /// has target 0. Example: charnum 2, charlv 5 gives 60 + 5*6 = 90.
    /// </summary>
    public float[] DataGet_W2(int charnum, int charlv)
    {
        float damage = 0;
        float delay = 0;
        float price = 0;
        float target = 0;

        switch (charnum)
        {
            case 0:
                damage = 32 + (charlv * 3);
                delay = 0.8f;
                price = 9;
                target = 0;
                break;

            case 1:
                damage = 40 + (charlv * 4);
                delay = 0.7f;
                price = 14;
                target = 0;
                break;

            case 2:
                damage = 60 + (charlv * 6);
                delay = 1f;
                price = 6;
                target = 0;
                break;

            case 3:
                damage = 40 + (charlv * 4);
                delay = 0.5f;
                price = 15;
                target = 0;
                break;
        }

        return new float[] { damage, delay, price, target };
    }

    /// <summary>
    /// Returns only three values, {damage, delay, target}, with no price, so index 2 here is
    /// target, unlike the four-slot tables.
    /// </summary>
    public float[] DataGet_W3(int charnum, int charlv)
    {
        float damage = 0;
        float delay = 0;
        float target = 0;

        switch (charnum)
        {
            case 0:
                damage = 30 + (charlv * 3);
                delay = 1f;
                target = 0;
                break;

            case 1:
                damage = 66 + (charlv * 6);
                delay = 1.5f;
                target = 0;
                break;

            case 2:
                damage = 75 + (charlv * 7);
                delay = 1.5f;
                target = 0;
                break;

            case 3:
                damage = 100 + (charlv * 10);
                delay = 1f;
                target = 0;
                break;
        }

        return new float[] { damage, delay, target };
    }

    /// <summary>
    /// Returns {damage, delay, price} with no target. Each row's level step is a tenth of its base,
    /// e.g. charnum 2, charlv 4 gives 170 + 4*17 = 238.
    /// </summary>
    public float[] DataGet_W4(int charnum, int charlv)
    {
        float damage = 0;
        float delay = 0;
        float price = 0;


        switch (charnum)
        {
            case 0:
                damage = 100 + (charlv * 10);
                delay = 1;
                price = 5;
                break;

            case 1:
                damage = 150 + (charlv * 15);
                delay = 1;
                price = 5;
                break;

            case 2:
                damage = 170 + (charlv * 17);
                delay = 1;
                price = 10;
                break;

            case 3:
                damage = 200 + (charlv * 20);
                delay = 1;
                price = 5;
                break;
        }

        return new float[] { damage, delay, price };
    }

}
