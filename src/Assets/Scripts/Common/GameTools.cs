/*
 * Provides stateless helpers. One converts a screen pixel position into coordinates centred on the
 * screen and scaled to a UI size. The other turns percentage weights into a shuffled 100-slot
 * table for weighted random picks.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameTools  {

	/// <summary>
	/// Example: on a 1920x1080 screen, point (1440, 540) with size (800, 600) gives (0.25, 0) and
	/// then (200, 0), with the origin at the screen centre.
	/// </summary>
	public static Vector2 PositionScreenSpaceToUguiSpace(Vector2 screenPoint, Vector2 uguiSize)
    {
        var screenSizeX = Screen.width;
        var screenSizeY = Screen.height;

        Vector2 handlePosFromScreenLeftDown = new Vector2(screenPoint.x / screenSizeX - 0.5f,
                                                            screenPoint.y / screenSizeY - 0.5f);

        Vector2 handlePos = new Vector2(handlePosFromScreenLeftDown.x * uguiSize.x,
                                        handlePosFromScreenLeftDown.y * uguiSize.y);

        return handlePos;
    }

    /// <summary>
    /// The weights must add up to exactly 100, or the method returns null. Weight w fills w random
    /// slots with its index. Example: [70, 30] gives 70 zeros and 30 ones, so reading a random slot
    /// picks index 0 seven times in ten.
    /// </summary>
    public static List<int> GetSamplePoolByWeights(List<int> weightList)
    {
        // stat weightList sumup
        {
            int sumVal = 0;
            foreach (var weight in weightList)
            {
                sumVal += weight;
            }

            if (sumVal != 100)
            {
                Debug.LogError("sumVal != 100");
                return null;
            }
        }

        var resultList = new List<int>();

        var tempList = new List<int>();
        for (int i = 0; i < 100; ++i)
        {
            tempList.Add(i);
            resultList.Add(0);
        }

        for (int wI = 0; wI < weightList.Count; ++wI)
        {
            int wI_cnt = weightList[wI];
            for (int i = 0; i < wI_cnt; ++i)
            {
                // Each drawn slot is removed from the pool, so every slot is assigned exactly
                // once.
                int findIdx = UnityEngine.Random.Range(0, tempList.Count);
                int slot = tempList[findIdx];

                tempList.RemoveAt(findIdx);
                resultList[slot] = wI;
            }
        }

        return resultList;
    }
}
