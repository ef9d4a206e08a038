/*
 * Stores a list of connected vertex indices for each vertex index. Capacity must be set first,
 * because Add and both lookups index into that list and throw on numbers outside it.
 */
using System.Collections.Generic;
using System.Linq;

internal class VertexVerticesIndex
{
    private List<Vertex> Vertices = new List<Vertex>();

    public int Capacity {
        get { return Vertices.Count; }
        set {
            // Setting Capacity discards all existing connections, even when the count stays the
            // same.
            this.Vertices.Clear();

            for ( int i = 0; i < value; i++ )
                this.Vertices.Add( new Vertex() );
        }
    }

    public void Add( int vertex, int connected )
    {
        // Records one direction only and keeps duplicates until ConsolidateIndex runs.
        this.Vertices[ vertex ].Vertices.Add( connected );
    }

    public void ConsolidateIndex()
    {
        this.Vertices.ForEach( delegate( Vertex t ) { t.Vertices = t.Vertices.Distinct().ToList(); } );
    }

    public void ListConnectedVertices( int vertex, List<int> vertices )
    {
        vertices.AddRange( Vertices[ vertex ].Vertices );
    }
    
    public List<int> ListConnectedVertices( int vertex)
    {
        List<int> vertices = new List<int>();
        ListConnectedVertices(vertex, vertices);
        
        return vertices;
    }
    
    internal class Vertex
    {
        public List<int> Vertices = new List<int>();
    }
}
