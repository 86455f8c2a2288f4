/*
 * Decides whether a point lies inside a polygon by ray casting. Builder takes vertices in order,
 * adds a side between each consecutive pair and grows a bounding box. build adds the closing side
 * from the last vertex to the first unless close already did. Polygon.contains first rejects
 * points outside the box, then draws a segment from just left of the box's lower-left corner to
 * the point and counts the sides it crosses; an odd count means inside. Line stores slope and
 * intercept, or a vertical flag when both ends share x.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorlaTor
{
    public class BoundingBox
    {
        /// <summary>
        /// These start at negative infinity, and the first vertex overwrites all four.
        /// </summary>
        public float xMax = float.NegativeInfinity;
        public float xMin = float.NegativeInfinity;
        public float yMax = float.NegativeInfinity;
        public float yMin = float.NegativeInfinity;
    }

    public class Builder
    {
        private List<Point> _vertexes = new List<Point>();
        private List<Line> _sides = new List<Line>();
        private BoundingBox _boundingBox = null;
        private bool _firstPoint = true;
        private bool _isClosed = false;

        /// <summary>
        /// Each vertex after the first adds a side from the previous vertex. Returns this so calls
        /// can be chained.
        /// </summary>
        public Builder addVertex(Point point)
        {
            if (_isClosed)
            {
                _vertexes = new List<Point>();
                _isClosed = false;
            }


            updateBoundingBox(point);
            _vertexes.Add(point);

            if (_vertexes.Count > 1)
            {
                Line line = new Line(_vertexes[_vertexes.Count - 2], point);
                _sides.Add(line);
            }

            return this;
        }

        public Builder close()
        {
            validate();
            // The closing side is stored for good, so build will not add it again.
            _sides.Add(new Line(_vertexes[_vertexes.Count - 1], _vertexes[0]));
            _isClosed = true;
            return this;
        }

        public Polygon build()
        {
            validate();
            // build works on a copy of the sides, so it can be called repeatedly without changing
            // the builder. The Polygon gets the builder's BoundingBox object itself, not a copy.
            List<Line> sides = new List<Line>(_sides);
            if (!_isClosed)
            {
                sides.Add(new Line(_vertexes[_vertexes.Count - 1], _vertexes[0]));
            }
            Polygon polygon = new Polygon(sides, _boundingBox);
            return polygon;
        }

        private void updateBoundingBox(Point point)
        {
            if (_firstPoint)
            {
                _boundingBox = new BoundingBox();
                _boundingBox.xMax = point.x;
                _boundingBox.xMin = point.x;
                _boundingBox.yMax = point.y;
                _boundingBox.yMin = point.y;
                _firstPoint = false;
            }
            else
            {
                if (point.x > _boundingBox.xMax)
                {
                    _boundingBox.xMax = point.x;
                }
                else if (point.x < _boundingBox.xMin)
                {
                    _boundingBox.xMin = point.x;
                }

                if (point.y > _boundingBox.yMax)
                {
                    _boundingBox.yMax = point.y;
                }
                else if (point.y < _boundingBox.yMin)
                {
                    _boundingBox.yMin = point.y;
                }
            }
        }

        private void validate()
        {
            if (_vertexes.Count < 3)
            {
                throw new System.Exception("Polygon must have at least 3 points");
            }
        }

    }

    public class Line
    {
        private Point _start;
        private Point _end;
        private float _a = float.NaN;
        private float _b = float.NaN;
        private bool _vertical = false;
        /// <summary>
        /// Slope-intercept form y = a·x + b; for example, (0,0) to (2,4) gives a = 2 and b = 0. A
        /// vertical line leaves both as NaN.
        /// </summary>
        public Line(Point start, Point end)
        {
            _start = start;
            _end = end;
            if (_end.x - _start.x != 0)
            {
                _a = (_end.y - _start.y) / (_end.x - _start.x);
                _b = _start.y - _a * _start.x;
            }
            else
            {
                _vertical = true;
            }
        }

        /// <summary>
        /// Inclusive test against the segment's box only, not the line. It is applied to points
        /// already on the line, where it acts as an on-segment test.
        /// </summary>
        public bool isInside(Point point)
        {

            float maxX = _start.x > _end.x ? _start.x : _end.x;
            float minX = _start.x < _end.x ? _start.x : _end.x;
            float maxY = _start.y > _end.y ? _start.y : _end.y;
            float minY = _start.y < _end.y ? _start.y : _end.y;
            if (point.x >= minX && point.x <= maxX && point.y >= minY && point.y <= maxY)
            {
                return true;
            }
            return false;
        }

        public bool isVertical()
        {
            return _vertical;
        }

        public float getA()
        {
            return _a;
        }

        public float getB()
        {
            return _b;
        }

        public Point getStart()
        {
            return _start;
        }

        public Point getEnd()
        {
            return _end;
        }
    }

    public class Point
    {
        public float x;
        public float y;
        public Point(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

    }

    public class Polygon
    {
        private BoundingBox _boundingBox;
        private List<Line> _sides;

        public Polygon(List<Line> sides, BoundingBox boundingBox)
        {
            _sides = sides;
            _boundingBox = boundingBox;
        }

        public static Builder Builder()
        {
            return new Builder();
        }

        /// <summary>
        /// For the square (0,0),(4,0),(4,4),(0,4) and point (2,2), the ray starts at (-0.04,0) and
        /// crosses only the left side, near (0,0.04). The count is 1, so the point is inside.
        /// </summary>
        public bool contains(Point point)
        {
            if (inBoundingBox(point))
            {
                Line ray = createRay(point);
                int numberOfIntersections = 0;

                foreach(Line line in _sides)
                {
                    if (intersect(ray, line))
                    {
                        numberOfIntersections++;
                    }
                }

                if (numberOfIntersections % 2 == 1)
                {
                    return true;
                }
            }
            return false;

        }

        public List<Line> getSides()
        {
            return _sides;
        }

        /// <summary>
        /// Finds where the two infinite lines meet. If both have slopes, it solves a1·x + b1 = a2·x
        /// + b2, and equal slopes give no crossing. If one is vertical, its x goes into the other's
        /// equation. If both are vertical, there is no crossing.
        /// </summary>
        private bool intersect(Line ray, Line side)
        {
            Point intersection = null;
            if (!ray.isVertical() && !side.isVertical())
            {
                if (ray.getA() - side.getA() == 0)
                {
                    return false;
                }
                float x = (side.getB() - ray.getB()) / (ray.getA() - side.getA());
                float y = side.getA() * x + side.getB();
                intersection = new Point(x, y);
            }
            else if (ray.isVertical() && !side.isVertical())
            {
                float x = ray.getStart().x;
                float y = side.getA() * x + side.getB();
                intersection = new Point(x, y);
            }
            else if (!ray.isVertical() && side.isVertical())
            {
                float x = side.getStart().x;
                float y = ray.getA() * x + ray.getB();
                intersection = new Point(x, y);
            }
            else
            {
                return false;
            }

            // The side's ends must lie on either side of the ray's line, an end on the line
            // counting as below it, so a vertex where the boundary crosses the ray counts once.
            if (isAbove(ray, side.getStart()) != isAbove(ray, side.getEnd()) && ray.isInside(intersection))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the sign of the cross product of the ray direction and the vector from the ray
        /// start to the point. A positive value means left of the direction of travel; a point on
        /// the line gives false.
        /// </summary>
        private bool isAbove(Line ray, Point point)
        {
            float dx = ray.getEnd().x - ray.getStart().x;
            float dy = ray.getEnd().y - ray.getStart().y;
            return dx * (point.y - ray.getStart().y) - dy * (point.x - ray.getStart().x) > 0;
        }

        private Line createRay(Point point)
        {
            // One hundredth of the box width puts the start left of every vertex. For a zero-width
            // box it is 0.
            float epsilon = (_boundingBox.xMax - _boundingBox.xMin) / 100;
            Point helpPoint = new Point(_boundingBox.xMin - epsilon, _boundingBox.yMin);
            Line ray = new Line(helpPoint, point);
            return ray;
        }

        private bool inBoundingBox(Point point)
        {
            if (point.x < _boundingBox.xMin || point.x > _boundingBox.xMax || point.y < _boundingBox.yMin || point.y > _boundingBox.yMax)
            {
                return false;
            }
            return true;
        }

    }
}
