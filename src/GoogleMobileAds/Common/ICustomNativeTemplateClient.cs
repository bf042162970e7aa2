/*
 * Contract for a custom native template ad: it reads the template id and the text and image assets
 * by key, and records clicks and impressions.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }
}
