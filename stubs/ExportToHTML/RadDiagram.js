// Stand-in for Telerik UI for WPF: its client script RadDiagram.js, which draws, with RadSVG.js, the shapes and
// connections an exported page gives it. Shapes have a name, a box flag and their bounds;
// connections join two shapes (by index) with a colour, a width and a label.
var RadDiagram = {
    show: function (container, diagram) {
        var margin = 20, left = 0, top = 0, right = 0, bottom = 0;
        diagram.shapes.forEach(function (shape, i) {
            // Room is left for the name under each box.
            left = Math.min(i ? left : shape.x, shape.x);
            top = Math.min(i ? top : shape.y, shape.y);
            right = Math.max(i ? right : shape.x, shape.x + shape.width);
            bottom = Math.max(i ? bottom : shape.y, shape.y + shape.height + 16);
        });
        var width = right - left + 2 * margin, height = bottom - top + 2 * margin;
        var svg = RadSVG.element("svg", {
            width: width, height: height, viewBox: (left - margin) + " " + (top - margin) + " " + width + " " + height,
            "font-family": "Segoe UI, Arial, sans-serif", "font-size": 12
        }, container);

        diagram.connections.forEach(function (connection) {
            var a = diagram.shapes[connection.source], b = diagram.shapes[connection.target];
            var x1 = a.x + a.width / 2, y1 = a.y + a.height / 2, x2 = b.x + b.width / 2, y2 = b.y + b.height / 2;
            RadSVG.element("line", { x1: x1, y1: y1, x2: x2, y2: y2, stroke: connection.color, "stroke-width": connection.width }, svg);
            RadSVG.text(connection.text, { x: (x1 + x2) / 2, y: (y1 + y2) / 2 - 4, "text-anchor": "middle", fill: connection.color }, svg);
        });

        diagram.shapes.forEach(function (shape) {
            var x = shape.x + shape.width / 2;
            if (shape.box) {
                RadSVG.element("rect", { x: shape.x, y: shape.y, width: shape.width, height: shape.height, rx: 4, fill: "#F5F5F5", stroke: "#808080" }, svg);
                RadSVG.text(shape.name, { x: x, y: shape.y + shape.height + 14, "text-anchor": "middle" }, svg);
            } else {
                RadSVG.text(shape.name, { x: x, y: shape.y + shape.height / 2, "text-anchor": "middle", "dominant-baseline": "middle" }, svg);
            }
        });
    }
};
