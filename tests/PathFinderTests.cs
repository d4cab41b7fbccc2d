/*
 * Checks PathFinder on small networks of PathConnectors at z = 0, comparing each returned node's x
 * and y in order. Each connector joins the static connectorList when it wakes, and xUnit builds a
 * new class instance per test, so the constructor's Clear keeps earlier tests' connectors out.
 * Link adds a connection on a's side only.
 */
using UnityEngine;
using Xunit;

public class PathFinderTests {
	
	public PathFinderTests(){
		PathConnector.connectorList.Clear();
	}
	
	private static PathConnector Connector(float x, float y){
		PathConnector connector = new GameObject().AddComponent<PathConnector>();
		connector.transform.position = new Vector3(x, y, 0);
		return connector;
	}
	
	private static void Link(PathConnector a, PathConnector b){
		a.connector.connections.Add(new Connection(b, 0));
	}
	
	private static void AssertPath(PathFinder.Node[] path, params float[] xy){
		Assert.Equal(xy.Length / 2, path.Length);
		for(int i = 0; i < path.Length; i++){
			Assert.Equal(xy[2 * i], path[i].position.x, 4);
			Assert.Equal(xy[2 * i + 1], path[i].position.y, 4);
		}
	}
	
	// (0,0) to (10,0) to (10,10), the middle link declared from both ends.
	private static void LShape(){
		PathConnector a = Connector(0, 0), b = Connector(10, 0), c = Connector(10, 10);
		Link(a, b);
		Link(b, a);
		Link(b, c);
	}
	
	[Fact]
	public void PlotPathEntersAndLeavesAtTheNearestPoints(){
		LShape();
		
		PathFinder.Node[] path = PathFinder.PlotPath(new Vector3(1, -1, 0), new Vector3(11, 9, 0));
		
		// Entering at (1,0) and leaving at (10,9) adds legs of 1, 9, 9 and 1, so the last node's
		// totalDistance is 20.
		AssertPath(path, 1, -1, 1, 0, 10, 0, 10, 9, 11, 9);
		Assert.Equal(20, path[path.Length - 1].totalDistance, 4);
	}
	
	[Fact]
	public void PlotPathRunsAlongOneLinkAndCanBeginAndEndOnTheNetwork(){
		LShape();
		
		AssertPath(PathFinder.PlotPath(new Vector3(2, 1, 0), new Vector3(8, -1, 0)), 2, 1, 2, 0, 8, 0, 8, -1);
		AssertPath(PathFinder.PlotPath(new Vector3(1, -1, 0), new Vector3(11, 9, 0), true, true), 1, 0, 10, 0, 10, 9);
	}
	
	[Fact]
	public void PlotPathTakesTheShorterWay(){
		// A square from (0,0) to (10,10), and a shortcut from (0,10) to (10,0) through (4,6).
		PathConnector a = Connector(0, 0), b = Connector(10, 0), c = Connector(10, 10), d = Connector(0, 10), e = Connector(4, 6);
		Link(a, b);
		Link(b, c);
		Link(c, d);
		Link(d, a);
		Link(d, e);
		Link(e, b);
		
		// The shortcut route measures 1 + 1 + √32 + √72 + 1 + 1, about 18.1, against 22 around
		// either side of the square.
		AssertPath(PathFinder.PlotPath(new Vector3(-1, 9, 0), new Vector3(11, 1, 0)), -1, 9, 0, 9, 0, 10, 4, 6, 10, 0, 10, 1, 11, 1);
	}
	
	[Fact]
	public void PlotPathGivesNullWithoutLinksOrAWayThrough(){
		PathConnector a = Connector(0, 0), b = Connector(10, 0), c = Connector(0, 20), d = Connector(10, 20);
		
		// Connectors with no links give null, and so do two links with no connection between them.
		Assert.Null(PathFinder.PlotPath(new Vector3(1, 1, 0), new Vector3(9, 19, 0)));
		
		Link(a, b);
		Link(c, d);
		Assert.Null(PathFinder.PlotPath(new Vector3(1, 1, 0), new Vector3(9, 19, 0)));
	}
	
	[Fact]
	public void PathToAnimationCurvesKeysThePathByDistance(){
		LShape();
		PathFinder.Node[] path = PathFinder.PlotPath(new Vector3(1, -1, 0), new Vector3(11, 9, 0));
		
		AnimationCurve x, y, z;
		Assert.Equal(20, PathFinder.PathToAnimationCurves(path, out x, out y, out z), 4);
		
		// Keyed by distance from the start, 5 falls on the leg from (1,0) at 1 to (10,0) at 10,
		// and 15 on the leg from (10,0) at 10 to (10,9) at 19; the expected values are the points
		// that far along.
		Assert.Equal(5, x.Evaluate(5), 4);
		Assert.Equal(0, y.Evaluate(5), 4);
		Assert.Equal(10, x.Evaluate(15), 4);
		Assert.Equal(5, y.Evaluate(15), 4);
	}
}
