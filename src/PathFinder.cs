using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A static class for finding paths between path nodes. 
/// </summary>

public static class PathFinder{
	
	/// <summary>
	/// Class to hold a node of a path and all the nodes it connects to.
	/// </summary>
	
	public class Node{
		/// <summary>
		/// All of the node indexes that this node connects to.
		/// </summary>
		
		public List<int> connectedNodeIndexes = new List<int>();
		
		/// <summary>
		/// The position.
		/// </summary>
		
		public Vector3 position;
		
		/// <summary>
		/// Parent node when holding a path
		/// </summary>
		
		public Node pathParent;
		
		/// <summary>
		/// Have we visited this node when calculating a path?
		/// </summary>
		
		public bool visited;
		
		/// <summary>
		/// The total distance from our node to the start of the path.
		/// </summary>
		
		public float totalDistance;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PathFinder+Node"/> class.
		/// </summary>
		/// <param name='position'>
		/// Position.
		/// </param>
		
		public Node(Vector3 position){
			this.position = position;
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PathFinder+Node"/> class.
		/// </summary>
		/// <param name='position'>
		/// Position.
		/// </param>
		/// <param name='connectedNodeIndexes'>
		/// Connected node indexes.
		/// </param>
		
		public Node(Vector3 position, int[] connectedNodeIndexes){
			this.position = position;
			this.connectedNodeIndexes = new List<int>(connectedNodeIndexes);
		}
	}
	
	/// <summary>
	/// Class to hold a pair of PathConnector components which we can move along to.
	/// </summary>
	
	private class ConnectorPair{
		public PathConnector connectorA;
		public PathConnector connectorB;
		
		public ConnectorPair(PathConnector connectorA, PathConnector connectorB){
			this.connectorA = connectorA; this.connectorB = connectorB;
		}
	}

	public static IEnumerator pathFindAlgorithm;
	
	/// <summary>
	/// Plots the path between start and end. 
	/// 
	/// If the path is not possible null is returned.
	/// </summary>
	/// <returns>
	/// The path.
	/// </returns>
	/// <param name='start'>
	/// Start.
	/// </param>
	/// <param name='end'>
	/// End.
	/// </param>
	
	public static Node[] PlotPath(Vector3 start, Vector3 end, bool startFromPath = false, bool endAtPath = false){
		List<PathConnector> connectors = new List<PathConnector>();
		List<ConnectorPair> connectorPairs = new List<ConnectorPair>();
		
		//Gather pairs of transforms
		for(int i = 0; i < PathConnector.connectorList.Count; i++){
			PathConnector currentConnector = PathConnector.connectorList[i];
			
			if(currentConnector != null){
				connectors.Add(currentConnector);
				
				for(int j = 0; j < currentConnector.connector.connections.Count; j++){
					PathConnector connectionConnector = currentConnector.connector.connections[j].targetComponent as PathConnector;
					
					if(connectionConnector != null){
						
						bool connectionPairExists = false;
						
						// A pair is skipped only when its reverse, B to A, is already listed, so a
						// link declared from both ends yields one pair.
						for(int k = 0; k < connectorPairs.Count; k++){
							if(connectorPairs[k].connectorA == connectionConnector && connectorPairs[k].connectorB == currentConnector){
								connectionPairExists = true;
							}
						}
						
						if(!connectionPairExists)
							connectorPairs.Add(new ConnectorPair(currentConnector, connectionConnector));
					}
				}
			}
		}
		
		//No connected pairs, so no path is possible
		if(connectorPairs.Count == 0)
			return null;
		
		//Now we have our pairs, we need to see which are the two pairs that we need to move from and to
		ConnectorPair nearestStartConnectorPair = null;
		Vector3 nearestStartConnectorPoint = new Vector3();
		float nearestStartConnectorDistance = 0;
		
		ConnectorPair nearestEndConnectorPair = null;
		Vector3 nearestEndConnectorPoint = new Vector3();
		float nearestEndConnectorDistance = 0;
		
		for(int i = 0; i < connectorPairs.Count; i++){
			ConnectorPair cPair = connectorPairs[i];
			
			Vector3 startOnLine = NearestPoint(cPair.connectorA.transform.position, cPair.connectorB.transform.position, start);
			Vector3 endOnLine = NearestPoint(cPair.connectorA.transform.position, cPair.connectorB.transform.position, end);
			
			// The first pair seeds both nearest searches; later pairs replace it only when
			// strictly closer, so ties keep the earlier pair.
			if(i == 0){
				nearestStartConnectorPair = cPair;
				nearestStartConnectorPoint = startOnLine;
				nearestStartConnectorDistance = (start - startOnLine).magnitude;
				
				nearestEndConnectorPair = cPair;
				nearestEndConnectorPoint = endOnLine;
				nearestEndConnectorDistance = (end - endOnLine).magnitude;
			}
			else{
				if((start - startOnLine).magnitude < nearestStartConnectorDistance){
					nearestStartConnectorPair = cPair;
					nearestStartConnectorPoint = startOnLine;
					nearestStartConnectorDistance = (start - startOnLine).magnitude;
				}
				if((end - endOnLine).magnitude < nearestEndConnectorDistance){
					nearestEndConnectorPair = cPair;
					nearestEndConnectorPoint = endOnLine;
					nearestEndConnectorDistance = (end - endOnLine).magnitude;
				}
			}
		}
		
		//Create our node map
		List<Node> nodes = new List<Node>();
		
		//Add in our start and end nodes
		nodes.Add(new Node(start, new int[]{1}));
		// Node 1 is the start's projection onto its nearest segment and node 2 is the end's
		// projection; fixed indexes 0 to 3 are what the later wiring and indexStart/indexEnd rely
		// on.
		nodes.Add(new Node(nearestStartConnectorPoint, new int[]{0}));
		nodes.Add(new Node(nearestEndConnectorPoint, new int[]{3}));
		nodes.Add(new Node(end, new int[]{2}));
		
		//Handle special case where both start and end exist in same connector pair
		if(nearestStartConnectorPair == nearestEndConnectorPair){
			
			nodes[1].connectedNodeIndexes.Add(2);
			nodes[2].connectedNodeIndexes.Add(1);
		}
		else{
			//Build our Connector Transform map, map index start is 4
			Dictionary<PathConnector, int> connectorNodeIndexMap = new Dictionary<PathConnector, int>();
			
			// Connector nodes start at index 4, after the four fixed nodes; connector i maps to
			// node i + 4.
			for(int i = 0; i < connectors.Count; i++){
				nodes.Add(new Node(connectors[i].transform.position));
				connectorNodeIndexMap.Add(connectors[i], i + 4);
			}
			
			//Now build our node network
			for(int i = 0; i < connectorPairs.Count; i++){
				ConnectorPair cPair = connectorPairs[i];
				
				// The nearest start and end segments are replaced by links through the projected
				// points, so travel enters that segment at the projection rather than going
				// straight between its two connectors.
				if(cPair == nearestStartConnectorPair){
					nodes[connectorNodeIndexMap[cPair.connectorA]].connectedNodeIndexes.Add(1);
					nodes[connectorNodeIndexMap[cPair.connectorB]].connectedNodeIndexes.Add(1);
					nodes[1].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorA]);
					nodes[1].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorB]);
				}
				else if(cPair == nearestEndConnectorPair){
					nodes[connectorNodeIndexMap[cPair.connectorA]].connectedNodeIndexes.Add(2);
					nodes[connectorNodeIndexMap[cPair.connectorB]].connectedNodeIndexes.Add(2);
					nodes[2].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorA]);
					nodes[2].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorB]);	
				}
				else{
					nodes[connectorNodeIndexMap[cPair.connectorA]].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorB]);
					nodes[connectorNodeIndexMap[cPair.connectorB]].connectedNodeIndexes.Add(connectorNodeIndexMap[cPair.connectorA]);
				}
			}	
		}

		//Now we have our node map built, we use it to figure the distance from the start and end to this path.
		
		int indexStart = 0; 
		if(startFromPath)
			indexStart = 1;
		
		int indexEnd = 3;
		if(endAtPath)
			indexEnd = 2;
		
		// The queue relaxes edges without a priority order, so a node is enqueued again whenever a
		// shorter route to it is found; this gives shortest distances, but a node may be processed
		// more than once.
		Queue<Node> relaxQueue = new Queue<Node>();
		relaxQueue.Enqueue(nodes[indexStart]);
		
		while(relaxQueue.Count > 0){
			Node currentNode = relaxQueue.Dequeue();
			currentNode.visited = true;
			
			for(int i = 0; i < currentNode.connectedNodeIndexes.Count; i++){
				
				//Indexes for ease
				Node connectedNode = nodes[currentNode.connectedNodeIndexes[i]];
				
				float distanceBetweenNodes = Vector3.Distance(currentNode.position, connectedNode.position);
				
				// A node already reached is updated only when the new total is strictly shorter,
				// so ties keep the first parent found.
				if(!connectedNode.visited || (connectedNode.visited && currentNode.totalDistance + distanceBetweenNodes < connectedNode.totalDistance)){
					connectedNode.visited = true;
					connectedNode.totalDistance = currentNode.totalDistance + distanceBetweenNodes;
					connectedNode.pathParent = currentNode;
					
					relaxQueue.Enqueue(connectedNode);
				}
			}
		}
		
		//Double check that a path to this point actually exists, return null if not
		if(nodes[indexEnd].pathParent == null)
			return null;
		
		//Now that the nodes are aware of their total distance from the start we can work out the best path by travelling back towards our start node
		List<Node> path = new List<Node>();
		Node pathNode = nodes[indexEnd];
		// The walk follows parents back from the end to the start node, which has no parent, and
		// is then reversed so the path runs from start to end.
		while(pathNode.pathParent != null){
			path.Add(pathNode);
			pathNode = pathNode.pathParent;
		}
		path.Add(pathNode);
		path.Reverse();
		
		return path.ToArray();
	}
	
	/// <summary>
	/// Paths to animation curves.
	/// </summary>
	/// <returns>
	/// Path length in world space
	/// </returns>
	/// <param name='path'>
	/// Path.
	/// </param>
	/// <param name='xCurve'>
	/// X curve.
	/// </param>
	/// <param name='yCurve'>
	/// Y curve.
	/// </param>
	/// <param name='zCurve'>
	/// Z curve.
	/// </param>
	/// <param name='sharpTangents'>
	/// Sharp tangents.
	/// </param>
	
	public static float PathToAnimationCurves(Node[] path, out AnimationCurve xCurve, out AnimationCurve yCurve, out AnimationCurve zCurve, bool sharpTangents = true){
		// Key times are cumulative distance along the path, so evaluating a curve at d gives that
		// axis's position d world units from the start.
		Keyframe[] xKeyFrames = new Keyframe[path.Length];
		Keyframe[] yKeyFrames = new Keyframe[path.Length];
		Keyframe[] zKeyFrames = new Keyframe[path.Length];
		
		for(int i = 0; i < path.Length; i++){
			xKeyFrames[i].time = path[i].totalDistance;
			xKeyFrames[i].value = path[i].position.x;
			yKeyFrames[i].time = path[i].totalDistance;
			yKeyFrames[i].value = path[i].position.y;
			zKeyFrames[i].time = path[i].totalDistance;
			zKeyFrames[i].value = path[i].position.z;
			
			if(sharpTangents){
				if(i > 0){
					// Tan of Atan2 recovers the slope, change in value over change in distance, to
					// the previous key, so the curve runs straight into each corner.
					xKeyFrames[i].inTangent = Mathf.Tan(Mathf.Atan2(path[i].position.x - path[i - 1].position.x, path[i].totalDistance - path[i - 1].totalDistance));
					yKeyFrames[i].inTangent = Mathf.Tan(Mathf.Atan2(path[i].position.y - path[i - 1].position.y, path[i].totalDistance - path[i - 1].totalDistance));
					zKeyFrames[i].inTangent = Mathf.Tan(Mathf.Atan2(path[i].position.z - path[i - 1].position.z, path[i].totalDistance - path[i - 1].totalDistance));
				}
				
				if(i < path.Length - 1){
					// Both differences are taken toward the next key, and the two sign flips
					// cancel, giving the slope of the straight segment leaving this key.
					xKeyFrames[i].outTangent = Mathf.Tan(Mathf.Atan2(path[i].position.x - path[i + 1].position.x, path[i].totalDistance - path[i + 1].totalDistance));
					yKeyFrames[i].outTangent = Mathf.Tan(Mathf.Atan2(path[i].position.y - path[i + 1].position.y, path[i].totalDistance - path[i + 1].totalDistance));
					zKeyFrames[i].outTangent = Mathf.Tan(Mathf.Atan2(path[i].position.z - path[i + 1].position.z, path[i].totalDistance - path[i + 1].totalDistance));
				}
			}
		}
		
		xCurve = new AnimationCurve(xKeyFrames);
		yCurve = new AnimationCurve(yKeyFrames);
		zCurve = new AnimationCurve(zKeyFrames);
		
		// The last node's totalDistance is the length of the whole path and matches the last key
		// time.
		return path[path.Length - 1].totalDistance;
	}
	
	/// <summary>
	/// Handy tool for finding the nearest point on a line segment to a point
	/// </summary>
	/// <returns>
	/// The nearest point on the line segment
	/// </returns>
	/// <param name='lineStart'>
	/// Line start.
	/// </param>
	/// <param name='lineEnd'>
	/// Line end.
	/// </param>
	/// <param name='point'>
	/// Point.
	/// </param>
	
	private static Vector3 NearestPoint(Vector3 lineStart, Vector3 lineEnd, Vector3 point){
    	Vector3 line = lineEnd - lineStart;
    	Vector3 lineDir = Vector3.Normalize(line);

    	// lineDir has unit length, so the division by its squared length divides by one; distance
    	// is the projection of the point along the segment.
    	float distance = Vector3.Dot(point - lineStart, lineDir) / Vector3.Dot(lineDir,lineDir);  
	
	// Clamping to between 0 and the segment length keeps the result on the segment; for a segment
	// from (0,0,0) to (10,0,0) and a point at (15,3,0) it gives (10,0,0).
	return lineStart + Mathf.Clamp(distance, 0, Vector3.Magnitude(line)) * lineDir;
}

}
