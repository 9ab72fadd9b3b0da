/*
 * Pairs a title with a description, both set through the constructor.
 */
using UnityEngine;

public class Scene {

    public string title;
    public string description;

    private Scene temp;

    public Scene(string title, string description)
    {
        this.title = title;
        this.description = description;
    }
}
