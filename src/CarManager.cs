/*
 * Creates one Car per entry in GameData.carName, each with a factory colour from colors taken by
 * the same index, and publishes itself as Instance. It also tracks the selected car and the colour
 * being previewed for it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 车辆管理：所有车和当前选中的车
/// </summary>
public class CarManager
{
    public static CarManager Instance;

    public List<Car> carList = new List<Car>();

    public Car currentCar;

    //当前展示的颜色（未应用）
    public Color currentColor;

    private Color[] colors = { Color.red, Color.white, Color.yellow, Color.blue };

    public CarManager()
    {
        Instance = this;
        for (int i = 0; i < GameData.carName.Length; i++)
        {
            carList.Add(new Car(i, colors[i]));
        }
        currentCar = carList[0];
        currentColor = currentCar.Color;
    }

    public Car GetNextCar()
    {
        // The index wraps around, so with 4 cars, id 3 moves to index 0. This relies on each car's
        // id equalling its list index.
        currentCar = carList[(currentCar.id + 1) % carList.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        // Adding Count before the modulo keeps the index non-negative, so id 0 gives (0 - 1 + 4) %
        // 4 = 3.
        currentCar = carList[(currentCar.id - 1 + carList.Count) % carList.Count];
        return currentCar;
    }
}
