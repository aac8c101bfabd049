// Stand-in for Telerik UI for WPF: its client script RadSVG.js, which creates SVG elements for RadDiagram.js.
var RadSVG = {
    element: function (name, attributes, parent) {
        var element = document.createElementNS("http://www.w3.org/2000/svg", name);
        for (var key in attributes) {
            element.setAttribute(key, attributes[key]);
        }
        parent.appendChild(element);
        return element;
    },

    text: function (content, attributes, parent) {
        var element = RadSVG.element("text", attributes, parent);
        element.textContent = content;
        return element;
    }
};
