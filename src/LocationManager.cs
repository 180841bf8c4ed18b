using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.Xml;
using System.Xml.Serialization;

using System.Xml.Schema;

public class LocationManager : UnitySingleton<LocationManager>, IManager {

    private XMLLocationInfo info = null;

    public delegate void OnInfo(XMLLocationInfo info);

    public bool Init()
    {
        return true;
    }

    /// <summary>
    /// The callback is invoked only on success. Every failure path ends silently, without calling
    /// it.
    /// </summary>
    public void TryGetInfo(OnInfo onInfo)
    {
        base.StartCoroutine(MyLocationPos(onInfo));
    }
    /// <summary>
    /// 定位坐标
    /// </summary>
    /// <param name="onInfo"></param>
    /// <returns></returns>
    private IEnumerator MyLocationPos(OnInfo onInfo)
    {
        // 检测用户是否开启定位服务
        if (!Input.location.isEnabledByUser)
        {
            
            if(LOG.LogError) Debug.LogError("提示：未开启定位服务！");
            yield break;
        }

        // 开启定位服务
        Input.location.Start();

        // 如果是初始化状态，那么等待20秒。
        int maxWait = 20;
        // Polls once per second for up to 20 seconds while the service initializes.
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        // 定位等待超时
        if (maxWait < 1)
        {
            if(LOG.LogError) Debug.LogError("定位超时！");
            Input.location.Stop();
            yield break;
        }

        // 定位失败
        if (Input.location.status == LocationServiceStatus.Failed)
        {

            if(LOG.LogError) Debug.LogError("定位失败，到开阔地稍后再试！");
            Input.location.Stop();
            yield break;
        }

        // 定位成功
        if(LOG.LogError) Debug.LogError("定位成功：" + Input.location.lastData.latitude + " " + Input.location.lastData.longitude + " " + Input.location.lastData.altitude + " " + Input.location.lastData.horizontalAccuracy + " " + Input.location.lastData.timestamp);

        // The coordinates are read before Stop, and the lookup coroutine runs on its own after
        // location services are stopped.
        base.StartCoroutine(MyLocationInfo(Input.location.lastData.latitude, Input.location.lastData.longitude, onInfo));
        Input.location.Stop();
    }

    /// <summary>
    /// 根据坐标获取位置信息
    /// </summary>
    /// <param name="latitude"></param>
    /// <param name="longitude"></param>
    /// <param name="onInfo"></param>
    /// <returns></returns>
    private IEnumerator MyLocationInfo(float latitude, float longitude, OnInfo onInfo)
    {
        // 百度地图的APPKEY （用户自己申请）
        string appkey = "YOUR_BAIDU_MAP_AK";

        // Formatting uses the current culture, so a locale with a comma decimal separator would
        // change the query format.
        string location = string.Format("{0},{1}", latitude, longitude);

        string urlFormat = "http://api.map.baidu.com/geocoder/v2/?{0}={1}&{2}={3}&{4}={5}";

        string url = string.Format(urlFormat,
                                        "ak", appkey,
                                        "location", location,
                                        "output", "xml");
        WWW _www = new WWW(url);
        yield return _www;

        if (_www.error != null)
        {
            Debug.LogError("Error!!! " + _www.error);

            yield break;
        }
        Debug.LogError(_www.text);
        // Calls onInfo with whatever MyXML.LoadData returns.
        XMLLocationInfo info = MyXML.LoadData<XMLLocationInfo>(_www.text);
        if (onInfo != null)
        {
            onInfo.Invoke(info);
        }
        Debug.LogError("-----------------------");
    }
}

[XmlRoot("GeocoderSearchResponse")]
public class XMLLocationInfo
{
    [XmlElement("status")]
    public int status = 5;// 连接不成功

    [XmlElement("result")]
    public InfoResult result = new InfoResult();

}
[XmlRoot("result")]
public class InfoResult
{
    [XmlElement("addressComponent")]
    public LocationAddress locationInfo;
}

[XmlRoot("addressComponent")]
public class LocationAddress
{
    [XmlElement("street")]
    public string street;
    [XmlElement("district")]
    public string district;
    [XmlElement("city")]
    public string city;
    [XmlElement("province")]
    public string province;
    [XmlElement("country")]
    public string country;

}
