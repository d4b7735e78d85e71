<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:variable name="pane" select="''"/>
  <xsl:variable name="paneLocal" select="''"/>
  <xsl:variable name="platform" select="''"/>
  <xsl:variable name="tab" select="''"/>
  <xsl:output method="html"/>
  <xsl:template match="/">
    <html>
      <head><script type="text/javascript" src="ExpCollapse.js"></script></head>
      <body>
        <h1>paneLocal</h1>
        <xsl:for-each select="help/topic[@pane=$pane or @pane='*']">
          <h3><xsl:value-of select="q"/></h3>
          <p><xsl:value-of select="a"/></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
