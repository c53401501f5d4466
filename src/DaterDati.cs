/*
 * Pure formulas that give a business's name, income, earnings, upgrade cost and upgrade time from
 * its world (mondo), business index (indo, 0 to 11) and level (liv). Each numeric method starts
 * from a base value and multiplies it once per index and once per level by growth factors that
 * themselves shift with the index. It then scales the result by resratUpper where given, applies a
 * per-world multiplier, and truncates toward zero with an int cast. Worlds 0 and 1 share names,
 * and world 0 gets its own scaling in earning, costoupdate and tempoupdate.
 */
using UnityEngine;

public class DaterDati : MonoBehaviour
{

    /// <summary>
    /// Worlds 0 and 1 share the first name list; any mondo other than 0 to 3, or any indo outside 0
    /// to 11, matches no case and returns the initial nome.
    /// </summary>
    public string TitoloBusiness(int mondo, int indo)
    {
        string nome = string.Empty;
        switch (mondo)
        {
            case 0:
            case 1:				// mondo 
                switch (indo)	// 12 business
                {
                    case 0:	// Lemonade
                        nome = "Lemonade";
                        break;
                    case 1:		// Ice Cream
                        nome = "Ice Cream";
                        break;
                    case 2:		// Fast Food
                        nome = "Fast Food";
                        break;
                    case 3:		// Pizzeria
                        nome = "Pizzeria";
                        break;
                    case 4:		// Bakery
                        nome = "Bakery";
                        break;
                    case 5:		// Computer
                        nome = "Computer";
                        break;
                    case 6:		// Cars
                        nome = "Cars";
                        break;
                    case 7:		// Building
                        nome = "Building";
                        break;
                    case 8:		// Airplane
                        nome = "Airplane";
                        break;
                    case 9:		// Ships 
                        nome = "Ships";
                        break;
                    case 10:		// Oil
                        nome = "Oil";
                        break;
                    case 11:		// Bank
                        nome = "Bank";
                        break;
                }
                break;
            case 2:
                switch (indo)	// 12 business
                {
                    case 0:
                        nome = "Fish & Ribs";
                        break;
                    case 1:
                        nome = "Prawns Rollo";
                        break;
                    case 2:
                        nome = "Candy Stars";
                        break;
                    case 3:
                        nome = "Fungu Burgers";
                        break;
                    case 4:
                        nome = "Shark Taxi";
                        break;
                    case 5:
                        nome = "Jewelry";
                        break;
                    case 6:
                        nome = "Diving";
                        break;
                    case 7:
                        nome = "Lighting";
                        break;
                    case 8:
                        nome = "Mermaid's Spa";
                        break;
                    case 9:
                        nome = "Hotel Neptun";
                        break;
                    case 10:
                        nome = "Barber Crab";
                        break;
                    case 11:
                        nome = "Cod Liver Oil";
                        break;
                }
                break;
            case 3:
                switch (indo)	// 12 business
                {
                    case 0:
                        nome = "Space Muffons";
                        break;
                    case 1:
                        nome = "Alien Pops";
                        break;
                    case 2:
                        nome = "Cosmic Burger";
                        break;
                    case 3:
                        nome = "SpaceGhetti";
                        break;
                    case 4:
                        nome = "Space Taxi";
                        break;
                    case 5:
                        nome = "Massages";
                        break;
                    case 6:
                        nome = "Travels";
                        break;
                    case 7:
                        nome = "Ground";
                        break;
                    case 8:
                        nome = "Restaurant";
                        break;
                    case 9:
                        nome = "Laser";
                        break;
                    case 10:
                        nome = "TV Station";
                        break;
                    case 11:
                        nome = "Moon Hotels";
                        break;
                }
                break;
        }
        return nome;
    }

    /// <summary>
    /// Example with mondo 1, indo 2, liv 1, resratUpper 1: the factor drops to 1.5 - 2*0.019 =
    /// 1.462, 72*1.55*1.55 = 172.98, and times 1.462 this gives 252.9, returned as 252. At liv 0
    /// the result is always 0, whatever the world.
    /// </summary>
    public int deposito(int mondo, int indo, int liv, float resratUpper)
    {
        float fattoredecrementovalori = 1.5f;

        float temp = 72f;

        // The 1.30 boost applies to index 1 only, on top of the per-index growth below.
        if (indo == 1)
        {
            temp *= 1.30f;
        }

        // Each later index lowers the per-level factor by 0.019, so higher businesses grow more
        // slowly per level while starting from a larger base.
        for (int i = 0; i < indo; i++)
        {
            fattoredecrementovalori -= 0.019f;
        }
        for (int i = 0; i < indo; i++)
        {
            temp *= 1.55f;
        }

        for (int i = 0; i < liv; i++)
        {
            temp *= fattoredecrementovalori;
        }
        temp *= resratUpper;
        if (liv == 0)
        {
            temp = 0;
        }

        switch (mondo)
        {
            case 2:		// livello upper
                temp *= 1.5f;
                break;
            case 3:		// livello ultimo mondo
                temp *= 2.0f;
                break;
        }

        return (int)temp;
    }

    /// <summary>
    /// Same shape as deposito, but the per-level factor rises with the index. Example with mondo 1,
    /// indo 1, liv 2, resratUpper 1: 72*1.2 = 86.4, times 1.4 = 120.96, and the factor 1.12 squared
    /// is 1.2544, giving 151.73, returned as 151.
    /// </summary>
    public int earning(int mondo, int indo, int liv, float resratUpper)
    {
        float fattoreIncrementovalore = 1.1f;		// parte a 1.1

        float temp = 72f;

        if (indo == 1)
        {
            temp *= 1.20f;
        }

        for (int i = 0; i < indo; i++)
        {
            fattoreIncrementovalore += 0.020f;
        }
        for (int i = 0; i < indo; i++)
        {
            temp *= 1.40f;
        }

        for (int i = 0; i < liv; i++)
        {
            temp *= fattoreIncrementovalore;
        }
        temp *= resratUpper;

        if (liv == 0)
        {
            temp = 0;
        }

        switch (mondo)
        {
            case 2:		// livello upper
                temp *= 0.9f;
                break;
            case 3:		// livello ultimo mondo
                temp *= 0.8f;
                break;
        }

        // The world switch has no case for 0, so a world-0 business earns exactly 40 times a
        // world-1 business at the same index and level.
        if (mondo == 0)
        {
            temp *= 40;
        }
        return (int)temp;
    }

    /// <summary>
    /// Level 0 gives the buying price, 100 times 2.3 per index. Higher levels start from 20 times
    /// 2.4 per index and multiply by 1.9 - 0.035*indo per level. Example with mondo 1, indo 1, liv
    /// 1: 20*2.4 = 48, times 1.865 = 89.52, returned as 89.
    /// </summary>
    public int costoupdate(int mondo, int indo, int liv)
    {

        float decrement = 1.9f;
        float temp = 20f;

        if (liv == 0)
        {
            temp = 100f;
            for (int i = 0; i < indo; i++)
            {
                temp *= 2.3f;
            }
        }
        else
        {

            for (int i = 0; i < indo; i++)
            {
                decrement -= 0.035f;
            }

            for (int i = 0; i < indo; i++)
            {
                temp *= 2.4f;
            }

            for (int i = 0; i < liv; i++)
            {
                temp *= decrement;
            }
        }

        // Only the very first purchase (indo 0, liv 0) skips the world multiplier, so it costs 100
        // in worlds 1 to 3 and 25 in world 0 after the division below.
        if (indo > 0 || liv > 0)
        {
            switch (mondo)
            {
                case 2:		// livello upper
                    temp *= 1.3f;
                    break;
                case 3:		// livello ultimo mondo
                    temp *= 1.8f;
                    break;
            }
        }

        if (mondo == 0)
        {
            temp /= 4;
        }
        return (int)temp;
    }

    /// <summary>
    /// The value is cast to int before it is returned, so the float only ever holds whole numbers.
    /// Example with mondo 1, indo 0, liv 2, resratUpper 1: 10*1.3*1.3 = 16.9, halved for index 0 to
    /// 8.45, returned as 8.
    /// </summary>
    public float tempoupdate(int mondo, int indo, int liv, float resratUpper)
    {

        float decrement = 1.3f;
        float temp = 10f;       // 10f originale
        for (int i = 0; i < indo; i++)
        {
            decrement -= 0.0227f;
        }

        for (int i = 0; i < indo; i++)
        {
            temp *= 1.3f;
        }

        for (int i = 0; i < liv; i++)
        {
            temp *= decrement;
        }

        if (indo == 0)
        {
            temp /= 2;
        }

        // Here a larger resratUpper shortens the result, unlike the other methods where it
        // multiplies.
        temp /= resratUpper;

        switch (mondo)
        {
            case 2:		// livello upper
                temp *= 1.3f;
                break;
            case 3:		// livello ultimo mondo
                temp *= 1.8f;
                break;
        }

        // World 0 discards all of the above and always returns 1.
        if (mondo == 0)
        {
            temp = 1;
        }

        return (int)temp;
    }
}
