/*
 * Declares MultiAction, four values numbered from 0 with maDuplicate first.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms
{
    public enum MultiAction { maDuplicate = 0, maSetNewRTU, maSetNewTagName, maSetNewIPAddress };
}
