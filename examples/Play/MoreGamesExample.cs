// The more-games example (`moregames JSON` in the example program): a promoted game's record from JSON shown in
// the more-games view (its title, its video preview); a click on the view's button prints the group it reports.
using System;
using LitJson;

public static class MoreGamesExample
{
    public static void Show(string json)
    {
        MoreGameMaterial material = MoreGameMaterial.Serialize(JsonMapper.ToObject(json));
        var group = new MoreGameGroup { GameTitle = material.title };
        group.Materials.Add(material);
        MoreGameView.onClick = g => Console.WriteLine("more games: clicked \"" + g.GameTitle + "\" (" + g.Materials[0].url + ")");
        MoreGameView view = ResourceMgr.Instance.InstantiatePrefab<MoreGameView>("Popup/MoreGameView", null);
        view.moreGameGroup = group;
    }
}
